/*
 * Carries the requesting command summary together with a parameterless callback. The message never
 * invokes that callback itself.
 */
using System;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Core.Messenging.Messages.Tasks
{
    public class RequestCurrentCommandsPathMessage : MvxMessage
    {
        public TaskCommandSummary RequestingCommand { get; private set; }
        public Action OnItemsGathered { get; private set; }
        /// <summary>
        /// The sender is typed as TaskCommandSummary and is stored both as the base Sender and as
        /// RequestingCommand.
        /// </summary>
        public RequestCurrentCommandsPathMessage(TaskCommandSummary sender, Action onItemsGathered) : base(sender)
        {
            RequestingCommand = sender;
            OnItemsGathered = onItemsGathered;
        }
    }
}
