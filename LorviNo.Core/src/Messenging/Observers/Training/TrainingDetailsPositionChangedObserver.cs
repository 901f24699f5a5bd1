/*
 * When the training details position changes, this observer clears IsPlaying on every watch-video
 * part of the training view model, so no video part stays marked as playing after a position
 * change.
 */
using System.Linq;
using LorviNo.Core.Messenging.Messages.Training;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Trainings;
using LorviNo.Core.ViewModels.Trainings;

namespace LorviNo.Core.Messenging.Observers.Training
{
    public class TrainingDetailsPositionChangedObserver : MvxMessageObserver<TrainingDetailsPositionChangedMessage>
    {
        private readonly TrainingViewModel _trainingViewModel;

        public TrainingDetailsPositionChangedObserver(TrainingViewModel trainingViewModel) : base(false)
        {
            _trainingViewModel = trainingViewModel;
        }

        protected override void OnMessageArrived(TrainingDetailsPositionChangedMessage messageToHandle)
        {
            // Parts are selected by type, so parts that are not videos are left alone, and a video
            // that is already stopped simply stays stopped.
            foreach (var photo in _trainingViewModel.TrainingPartsCollection.OfType<TaskCommandWatchVideo>())
            {
                photo.IsPlaying = false;
            }
        }
    }
}
