/*
 * Applies task-state messages to the agent worker list. The task is searched across every group of
 * the list view model, and the first one whose Id matches the message gets the message's
 * TaskState.
 */
using System.Linq;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class AgentWorkerListTaskStateChangeObserver : MvxMessageObserver<ChangeTaskStateMvxMessage>
    {
        private readonly AgentWorkerListViewModel _agentWorkerListViewModel;

        public AgentWorkerListTaskStateChangeObserver(AgentWorkerListViewModel agentWorkerListViewModel) : base(false)
        {
            _agentWorkerListViewModel = agentWorkerListViewModel;
        }

        protected override void OnMessageArrived(ChangeTaskStateMvxMessage messageToHandle)
        {
            var task = _agentWorkerListViewModel.ItemsSource.SelectMany(x => x.Tasks)
                .FirstOrDefault(t => t.Id == messageToHandle.Id);

            // A message whose Id matches no listed task is ignored.
            if (task == null)
            {
                return;
            }
            task.TaskState = messageToHandle.TaskState;
        }
    }
}
