/*
 * Parameterless signal asking subscribers to reload the task collection.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.CommandCenter
{
    public class TasksCollectionReloadRequestMessage : MvxMessage
    {
        public TasksCollectionReloadRequestMessage(object sender) : base(sender)
        {
        }
    }
}
