/*
 * Carries the SMS content string exactly as passed in, with no parsing or null check.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages
{
    public class PassCodeArrivedMessage : MvxMessage
    {
        public PassCodeArrivedMessage(object sender, string smsContent) : base(sender)
        {
            SmsContent = smsContent;
        }

        public string SmsContent { get;}
    }
}
