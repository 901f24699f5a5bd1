/*
 * Two payload-free messenger signals, one to delete the current duplicate and one to move to the
 * next.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Duplicate
{
    public class DeleteDuplicateMessage : MvxMessage
    {
        public DeleteDuplicateMessage(object sender) : base(sender)
        {
        }
    }
    
    public class NextDuplicateMessage : MvxMessage
    {
        public NextDuplicateMessage(object sender) : base(sender)
        {
        }
    }
}
