/*
 * On a path update request, this rebuilds the task info view model's current path and command
 * collection, then refreshes its can-finish state. Requests sent by a SelectableOption are skipped
 * here, because UpdateCurrentPathDuplicateObserver reacts to those instead.
 */
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class TaskInfoUpdateCurrentPathObserver<TTaskModelLight> : Base.MvxMessageObserver<UpdateCurrentPathMessage> where TTaskModelLight : TaskModelLight
    {
        private readonly TaskInfoViewModel<TTaskModelLight> _taskInfoViewModel;

        public TaskInfoUpdateCurrentPathObserver(TaskInfoViewModel<TTaskModelLight> taskInfoViewModel) : base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override void OnMessageArrived(UpdateCurrentPathMessage messageToHandle)
        {
            // duplicate option being selected, dont do unnecessary path recreation
            if (messageToHandle.Sender is SelectableOption)
            {
                return;
            }
            
            // The order is path, then commands, then the can-finish notice, so the notice is
            // raised only after both rebuilds have run.
            _taskInfoViewModel.CreateCurrentPath();
            _taskInfoViewModel.CreateCommandsCollection();
            _taskInfoViewModel.NotifyCanFinishChanged();
        }
    }
}
