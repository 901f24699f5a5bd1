using LorviNo.Core.Messenging.Messages.CommandCenter;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.Main
{
    /// <summary>
    /// Shows the agent's list as loading while a requested task reload runs; the loaded tasks
    /// come back through AgentWorkerTasksChangedMessage.
    /// </summary>
    public class AgentWorkerTasksReloadRequestObserver : MvxMessageObserver<TasksCollectionReloadRequestMessage>
    {
        private readonly AgentWorkerListViewModel _agentWorkerListViewModel;

        public AgentWorkerTasksReloadRequestObserver(AgentWorkerListViewModel agentWorkerListViewModel) : base(false)
        {
            _agentWorkerListViewModel = agentWorkerListViewModel;
        }

        protected override void OnMessageArrived(TasksCollectionReloadRequestMessage messageToHandle)
        {
            _agentWorkerListViewModel.HasNoTasks = false;
            _agentWorkerListViewModel.DataLoadingInProgress = true;
        }
    }
}
