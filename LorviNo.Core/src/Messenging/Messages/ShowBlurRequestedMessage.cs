/*
 * A payload-free message; only its type and sender reach subscribers.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages
{
    public class ShowBlurRequestedMessage : MvxMessage
    {
        public ShowBlurRequestedMessage(object sender) : base(sender)
        {
        }
    }
}
