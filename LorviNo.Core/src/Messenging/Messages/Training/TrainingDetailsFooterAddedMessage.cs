/*
 * A payload-free message with no data; subscribers learn only that it was published.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Training
{
    public class TrainingDetailsFooterAddedMessage : MvxMessage
    {
        public TrainingDetailsFooterAddedMessage(object sender) : base(sender)
        {
        }
    }
}
