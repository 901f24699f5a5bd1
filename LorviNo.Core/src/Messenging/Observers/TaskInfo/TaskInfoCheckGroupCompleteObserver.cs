/*
 * Rechecks completion of open command groups on request. Each TaskCommandGroup in the task info
 * view model's CommandsCollection that is currently expanded has its CheckCompleteCommand
 * executed, and collapsed groups are skipped.
 */
using System.Linq;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class TaskInfoCheckGroupCompleteObserver<TTaskModelLight> : MvxMessageObserver<RequestGroupCompletedCheckMessage> where TTaskModelLight:TaskModelLight
    {
        private readonly TaskInfoViewModel<TTaskModelLight> _taskInfoViewModel;

        public TaskInfoCheckGroupCompleteObserver(TaskInfoViewModel<TTaskModelLight> taskInfoViewModel):base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override void OnMessageArrived(RequestGroupCompletedCheckMessage messageToHandle)
        {
            // ToList takes a snapshot first, so changes that CheckCompleteCommand makes to
            // CommandsCollection cannot break this loop.
            foreach (var group in _taskInfoViewModel.CommandsCollection.OfType<TaskCommandGroup>().Where(g=>g.IsExpanded).ToList())
            {
                group.CheckCompleteCommand.Execute(null);
            }
        }
    }
}
