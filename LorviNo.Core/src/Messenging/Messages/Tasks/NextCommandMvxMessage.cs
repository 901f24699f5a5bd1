/*
 * Carries the task command passed in, exposed read-only as CurrentTaskCommand.
 */
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Core.Messenging.Messages.Tasks
{
	public class NextCommandMvxMessage: MvxMessage
	{
		public NextCommandMvxMessage(object sender, TaskCommand taskCommand) : base(sender)
		{
			CurrentTaskCommand = taskCommand;
		}

		public TaskCommand CurrentTaskCommand { get; }
	}
}
