/*
 * Payload-free message whose type alone is the signal to subscribers.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Main
{
    public class NotifyReloadCircleAdapter : MvxMessage
    {
        public NotifyReloadCircleAdapter(object sender) : base(sender)
        {
        }
    }
}
