/*
 * A message with no data; subscribers react to its type and sender alone.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages
{
    public class HighlightNotificationsTextCoronaMessage : MvxMessage
    {
        public HighlightNotificationsTextCoronaMessage(object sender) : base(sender)
        {
        }
    }
}
