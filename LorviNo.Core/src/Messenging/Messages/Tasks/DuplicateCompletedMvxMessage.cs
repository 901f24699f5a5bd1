/*
 * Carries the duplicate command instance passed in, exposing it read-only as
 * CompletedTaskCommandDuplicate.
 */
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Core.Messenging.Messages.Tasks
{
	public class DuplicateCompletedMvxMessage : MvxMessage
	{
		public DuplicateCompletedMvxMessage(object sender, TaskCommandDuplicate taskCommandDuplicate) : base(sender)
		{
			CompletedTaskCommandDuplicate = taskCommandDuplicate;
		}

		public TaskCommandDuplicate CompletedTaskCommandDuplicate { get; }
	}
}
