using LorviNo.Core.Messenging.Messages.Chat;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.Main
{
    /// <summary>
    /// Raises the chat badge on the agent's task list when a new chat message arrives; the
    /// matching read observer clears it again.
    /// </summary>
    public class NewChatMessageAgentWorkerListObserver : MvxMessageObserver<NewChatMessage>
    {
        private readonly AgentWorkerListViewModel _agentWorkerListViewModel;

        public NewChatMessageAgentWorkerListObserver(AgentWorkerListViewModel agentWorkerListViewModel) : base(false)
        {
            _agentWorkerListViewModel = agentWorkerListViewModel;
        }

        protected override void OnMessageArrived(NewChatMessage messageToHandle)
        {
            _agentWorkerListViewModel.HasNewChatMessage = true;
        }
    }
}
