/*
 * Marks a finished training as Completed in the trainings list and then reloads the list. A
 * message whose TrainingId matches no entry in AllTrainingsCollection is ignored.
 */
using System.Linq;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.Training;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Trainings;

namespace LorviNo.Core.Messenging.Observers.Training
{
    public class TrainingsViewTrainingCompletedObserver : MvxMessageObserver<TrainingCompletedMvxMessage>
    {
        private readonly TrainingsViewModel _trainingsViewModel;

        public TrainingsViewTrainingCompletedObserver(TrainingsViewModel trainingsViewModel) : base(false)
        {
            _trainingsViewModel = trainingsViewModel;
        }

        protected override async void OnMessageArrived(TrainingCompletedMvxMessage messageToHandle)
        {
            var training = _trainingsViewModel.AllTrainingsCollection.FirstOrDefault(x => x.Id == messageToHandle.TrainingId);
            if (training == null)
            {
                return;
            }
            training.TrainingState = TaskState.Completed;
            // OnMessageArrived is async void, so the dispatcher does not wait for ReloadTrainings,
            // and an exception from it does not propagate back to the sender.
            await _trainingsViewModel.ReloadTrainings();
        }
    }
}
