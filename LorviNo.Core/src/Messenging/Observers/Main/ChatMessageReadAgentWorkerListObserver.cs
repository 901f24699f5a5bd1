using LorviNo.Core.Messenging.Messages.Chat;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.Main
{
    /// <summary>
    /// Clears the chat badge on the agent's task list once a chat message has been read.
    /// </summary>
    public class ChatMessageReadAgentWorkerListObserver : MvxMessageObserver<ChatMessageReadMvxMessage>
    {
        private readonly AgentWorkerListViewModel _agentWorkerListViewModel;

        public ChatMessageReadAgentWorkerListObserver(AgentWorkerListViewModel agentWorkerListViewModel) : base(false)
        {
            _agentWorkerListViewModel = agentWorkerListViewModel;
        }

        protected override void OnMessageArrived(ChatMessageReadMvxMessage messageToHandle)
        {
            _agentWorkerListViewModel.HasNewChatMessage = false;
        }
    }
}
