/*
 * A payload-free message; SwitchViewObserver branches on its Sender.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages
{
	public class SwitchViewMessage : MvxMessage
	{
		public SwitchViewMessage(object sender) : base(sender)
		{
		}
	}
}
