/*
 * A payload-free message; subscribers react to its type alone.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages
{
    public class ShowMapMessage : MvxMessage
    {
        public ShowMapMessage(object sender) : base(sender)
        {
        }
    }
}
