/*
 * When a duplicate command reports completion, finds each TaskCommandDuplicate in the view model's
 * command list with the same CommandId. It marks each match completed and runs its ProceedCommand.
 */
using System.Linq;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class TaskInfoDuplicateCompletedObserver<TTaskModelLight> : MvxMessageObserver<DuplicateCompletedMvxMessage> where TTaskModelLight : TaskModelLight
    {
        private readonly TaskInfoViewModel<TTaskModelLight> _taskInfoViewModel;

        public TaskInfoDuplicateCompletedObserver(TaskInfoViewModel<TTaskModelLight> taskInfoViewModel) : base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override async void OnMessageArrived(DuplicateCompletedMvxMessage messageToHandle)
        {
            // ToList takes a snapshot, so ProceedCommand may change CommandsCollection without
            // breaking this enumeration.
            foreach (var taskCommandDuplicate in _taskInfoViewModel.CommandsCollection
                .OfType<TaskCommandDuplicate>().ToList())
            {
                // Matching is by CommandId rather than by reference, and the loop does not stop at
                // the first hit.
                if (taskCommandDuplicate.CommandId == messageToHandle.CompletedTaskCommandDuplicate.CommandId)
                {
                    taskCommandDuplicate.IsCompleted = true;
                    taskCommandDuplicate.ProceedCommand.Execute(null);
                }
                
                
            }
        }
    }
}
