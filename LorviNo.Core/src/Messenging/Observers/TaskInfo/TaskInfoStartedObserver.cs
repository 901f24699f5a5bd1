/*
 * When a task is started, records the start location on the current task and passes it to its
 * commands. This happens only if the started task is the one this view model shows.
 */
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class TaskInfoStartedObserver<T> : MvxMessageObserver<TaskStartedMessage> where T : TaskModelLight
    {
        private readonly TaskInfoViewModel<T> _taskInfoViewModel;

        public TaskInfoStartedObserver(TaskInfoViewModel<T> taskInfoViewModel) : base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override void OnMessageArrived(TaskStartedMessage messageToHandle)
        {
            if (_taskInfoViewModel.CurrentTask.Id == messageToHandle.TaskId)
            {
                _taskInfoViewModel.CurrentTask.StartedLocationId = messageToHandle.LocationId;
                // The task's own StartedLocationId is set first, then the same id is handed to the
                // commands through SetLocationIdForCommands.
                _taskInfoViewModel.SetLocationIdForCommands(messageToHandle.LocationId);
            }
        }
    }
}
