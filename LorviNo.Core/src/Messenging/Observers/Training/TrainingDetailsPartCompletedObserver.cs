/*
 * Whenever a training part reports a change, this observer asks the training view model to
 * re-evaluate whether the whole training is complete. The message content is not read, so every
 * part-change message triggers the check.
 */
using LorviNo.Core.Messenging.Messages.Training;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Trainings;

namespace LorviNo.Core.Messenging.Observers.Training
{
    public class TrainingDetailsPartCompletedObserver : MvxMessageObserver<PartChangedMvxMessage>
    {
        private readonly TrainingViewModel _trainingViewModel;

        public TrainingDetailsPartCompletedObserver(TrainingViewModel trainingViewModel):base(false)
        {
            _trainingViewModel = trainingViewModel;
        }

        protected override void OnMessageArrived(PartChangedMvxMessage messageToHandle)
        {
            _trainingViewModel.VerifyTrainingCompleted();
        }
    }
}
