/*
 * Keeps the agent worker list in step with command-progress messages. For each message it finds
 * the task with the matching id across every group of the list view model and overwrites that
 * task's finished and total command counts with the values the message carries.
 */
using System.Linq;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class
        AgentWorkerListTaskPercentageChangeObserver : MvxMessageObserver<CompletedCountChangeRequestMessage>
    {
        private readonly AgentWorkerListViewModel _agentWorkerListViewModel;

        public AgentWorkerListTaskPercentageChangeObserver(AgentWorkerListViewModel agentWorkerListViewModel) :
            base(false)
        {
            _agentWorkerListViewModel = agentWorkerListViewModel;
        }

        protected override void OnMessageArrived(CompletedCountChangeRequestMessage messageToHandle)
        {
            // SelectMany flattens each item's Tasks into one sequence, and the first task whose Id
            // equals TaskId is used, so any later task with the same Id keeps its old counts.
            var task = _agentWorkerListViewModel.ItemsSource.SelectMany(x => x.Tasks)
                .FirstOrDefault(t => t.Id == messageToHandle.TaskId);

            // A message for a task that is not in the list changes nothing.
            if (task == null)
            {
                return;
            }
            task.CommandsCountFinished = messageToHandle.CompletedCommandsCount;
            task.CommandsCountTotal = messageToHandle.TotalCommandsCount;
        }
    }
}
