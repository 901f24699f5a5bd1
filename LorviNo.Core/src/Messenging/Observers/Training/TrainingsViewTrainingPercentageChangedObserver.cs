/*
 * Handles training percentage-change messages for the trainings view. It looks up the first entry
 * in AllTrainingsCollection whose Id equals the message's Id.
 */
using System.Linq;
using LorviNo.Core.Messenging.Messages.Training;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Trainings;

namespace LorviNo.Core.Messenging.Observers.Training
{
    public class TrainingsViewTrainingPercentageChangedObserver : MvxMessageObserver<TrainingPercentageChangedMvxMessage>
    {
        private readonly TrainingsViewModel _trainingsViewModel;

        public TrainingsViewTrainingPercentageChangedObserver(TrainingsViewModel trainingsViewModel) : base(false)
        {
            _trainingsViewModel = trainingsViewModel;
        }

        protected override void OnMessageArrived(TrainingPercentageChangedMvxMessage messageToHandle)
        {
            // FirstOrDefault yields null when no training carries that Id.
            var training = _trainingsViewModel.AllTrainingsCollection.FirstOrDefault(x => x.Id == messageToHandle.Id);
        }
    }
}
