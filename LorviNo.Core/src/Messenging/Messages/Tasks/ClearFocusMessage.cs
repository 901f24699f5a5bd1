/*
 * A payload-free message; only its type and sender reach subscribers.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Tasks
{
	public class ClearFocusMessage: MvxMessage
	{
		public ClearFocusMessage(object sender) : base(sender)
		{
		}
	}
}
