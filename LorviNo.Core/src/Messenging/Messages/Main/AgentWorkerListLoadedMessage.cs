/*
 * A payload-free message; subscribers learn only that it was published.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Main
{
    public class AgentWorkerListLoadedMessage : MvxMessage
    {
        public AgentWorkerListLoadedMessage(object sender) : base(sender)
        {
        }
    }
}
