/*
 * A message with no payload; subscribers receive only its type and sender.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages
{
	public class AnimateChatIconMessage : MvxMessage
	{
		public AnimateChatIconMessage(object sender) : base(sender)
		{
		}
	}
}
