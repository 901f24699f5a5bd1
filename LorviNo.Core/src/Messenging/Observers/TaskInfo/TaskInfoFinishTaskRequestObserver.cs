/*
 * Lets any publisher of FinishTaskMessage finish the current task by running the footer's finish
 * command on the task info view model.
 */
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class TaskInfoFinishTaskRequestObserver<TTaskModelLight> : MvxMessageObserver<FinishTaskMessage> where TTaskModelLight : TaskModelLight
    {
        private readonly TaskInfoViewModel<TTaskModelLight> _taskInfoViewModel;

        public TaskInfoFinishTaskRequestObserver(TaskInfoViewModel<TTaskModelLight> taskInfoViewModel) : base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override void OnMessageArrived(FinishTaskMessage messageToHandle)
        {
            // Footer must already be set when such a message arrives, or this line throws.
            _taskInfoViewModel.Footer.FinishTaskCommand.Execute(null);
        }
    }
}
