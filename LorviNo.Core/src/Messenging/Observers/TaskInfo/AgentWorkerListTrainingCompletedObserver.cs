/*
 * Reacts to finished trainings on the agent worker list. It clears the training-in-progress flag
 * on every task that waits on the completed training and drops that training from the task's
 * required list; a task whose list becomes empty is made Available.
 */
using System.Linq;
using LorviNo.Core.Messenging.Messages.Training;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class AgentWorkerListTrainingCompletedObserver : MvxMessageObserver<TrainingCompletedMvxMessage>
    {
        private readonly AgentWorkerListViewModel _agentWorkerListViewModel;

        public AgentWorkerListTrainingCompletedObserver(AgentWorkerListViewModel agentWorkerListViewModel) : base(false)
        {
            _agentWorkerListViewModel = agentWorkerListViewModel;
        }

        protected override void OnMessageArrived(TrainingCompletedMvxMessage messageToHandle)
        {
            // Messages reporting an unfinished training leave every task untouched.
            if (!messageToHandle.IsCompleted)
            {
                return;
            }
            foreach (var task in _agentWorkerListViewModel.ItemsSource
                .SelectMany(x => x.Tasks)
                .Where(x => x.TrainingNeededId == messageToHandle.TrainingId))
            {
                task.IsTrainingInProgress = false;
                
                if (task.RequiredTrainings != null)
                {
                    task.RequiredTrainings.Remove(messageToHandle.TrainingId);
                    // Any() runs after the removal, so a list of {5} with TrainingId 5 ends empty
                    // and the task becomes Available, while {5, 7} keeps 7 and the state stays. A
                    // null list leaves the state as it is.
                    if (!task.RequiredTrainings.Any())
                    {
                        task.TaskState = Data.Models.TaskState.Available;
                    }
                }
            }
        }
    }
}
