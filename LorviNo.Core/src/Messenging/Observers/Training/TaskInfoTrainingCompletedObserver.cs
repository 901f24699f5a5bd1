/*
 * Updates an open task detail screen when a training completes. The training is removed from the
 * current task's required list, and then one of three things happens: the screen closes, the
 * header's training id is refreshed, or the task is marked Available and the view model is
 * prepared again.
 */
using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Messenging.Messages.Training;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.Training
{
    public class TaskInfoTrainingCompletedObserver<T> : MvxMessageObserver<TrainingCompletedMvxMessage> where T:TaskModelLight
    {
        private readonly TaskInfoViewModel<T> _taskInfoViewModel;

        public TaskInfoTrainingCompletedObserver(TaskInfoViewModel<T> taskInfoViewModel) : base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override void OnMessageArrived(TrainingCompletedMvxMessage messageToHandle)
        {
            _taskInfoViewModel.CurrentTask.IsTrainingInProgress = false;

            // With no required-training list, the screen is simply closed.
            if (_taskInfoViewModel.CurrentTask.RequiredTrainings == null)
            {
                _taskInfoViewModel.CloseCommand.Execute();
                return;
            }
            _taskInfoViewModel.CurrentTask.RequiredTrainings.Remove(messageToHandle.TrainingId);
            // When trainings remain, only the header's TrainingNeededId is refreshed from the
            // task.
            if (_taskInfoViewModel.CurrentTask.RequiredTrainings.Any())
            {
                _taskInfoViewModel.Header.TrainingNeededId = _taskInfoViewModel.CurrentTask.TrainingNeededId;
                return;
            }
            const int progressIndex = 0;
            _taskInfoViewModel.Header.TaskState = Data.Models.TaskState.Available;
            _taskInfoViewModel.CurrentTask.TaskState = Data.Models.TaskState.Available;
            // Slot 0 of CommandsCollection holds the header, and it is reassigned after the state
            // change before Prepare is called.
            _taskInfoViewModel.CommandsCollection[progressIndex] = _taskInfoViewModel.Header;
            _taskInfoViewModel.Prepare();
        }
    }
}
