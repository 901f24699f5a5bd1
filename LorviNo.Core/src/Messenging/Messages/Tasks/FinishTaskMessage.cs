/*
 * A payload-free message; only its type and sender reach subscribers.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Tasks
{
	public class FinishTaskMessage: MvxMessage
	{
		public FinishTaskMessage(object sender) : base(sender)
		{
		}
	}
}
