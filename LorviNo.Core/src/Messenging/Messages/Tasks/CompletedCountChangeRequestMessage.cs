/*
 * Carries a task id with completed and total command counts, all read-only after construction.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Tasks
{
	public class CompletedCountChangeRequestMessage: MvxMessage
	{
		/// <summary>
		/// The constructor takes completed before total, although the properties declare total
		/// first; MainViewTaskCommandCountChangeObserver copies both onto the task.
		/// </summary>
		public CompletedCountChangeRequestMessage(object sender, int id, int completedCount, int totalCount) : base(sender)
		{
			TaskId = id;
			CompletedCommandsCount = completedCount;
			TotalCommandsCount = totalCount;
		}

		public int TaskId { get; }
		public int TotalCommandsCount { get; }
		public int CompletedCommandsCount { get; }
	}
}
