/*
 * Message with no payload besides its sender. The message type alone is the signal.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Duplicate
{
    public class RequestDuplicateCompletedCheckMessage : MvxMessage
    {
        public RequestDuplicateCompletedCheckMessage(object sender) : base(sender)
        {
        }
    }
}
