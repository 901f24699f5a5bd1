/*
 * Carries the sending task command and exposes it as StartingCommand unless it is a group.
 */
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Core.Messenging.Messages.Tasks
{
	public class UpdateGroupContentMessage : MvxMessage
	{
		public UpdateGroupContentMessage(TaskCommand sender) : base(sender)
		{
			// When the sender is a TaskCommandGroup, StartingCommand stays null.
			if (!(sender is TaskCommandGroup taskCommandGroup))
				StartingCommand = sender;
		}

		public TaskCommand StartingCommand { get; }

	}
}
