/*
 * Specialises the shared training screen for a training's test: its parts come from the test
 * request, and its footer is a TrainingTestFooter. The footer starts with input disabled. The base
 * class flips it through IsCompleted when VerifyTrainingCompleted finds every task part completed.
 * CompleteTraining needs a selected training; it closes the screen and broadcasts the completion,
 * and also hides the map's bottom panel when the screen came from a visible map.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Messages.Training;
using LorviNo.Core.Models.Trainings;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.ViewModels.Trainings
{
    public class TrainingTestViewModel : TrainingViewModel
    {
        private readonly TrainingTestFooter _footer;

        public TrainingTestViewModel(ITrainingsService trainingsService) : base(trainingsService)
        {
            // The footer receives the base class's command list, which LoadTasksCollection clears
            // and refills in place rather than replacing.
            _footer = new TrainingTestFooter(this, TrainingsService, TrainingCommandsCollection)
            {
                InputDisabled = true,
            };
        }

        public async void CompleteTraining()
        {
            // Without a selected training, nothing is closed or published.
            if (SelectedTrainingLight == null)
            {
                return;
            }

            CloseCommand.Execute();
            
            ServicesLocation.Messenger.Publish(new ClearToTaskInfoRequestMessage(this));
            ServicesLocation.Messenger.Publish(new TrainingCompletedMvxMessage(this, TrainingId, true));

            // The bottom panel is hidden only when the screen was opened from the map and the map
            // is visible, followed by a 250 ms wait.
            if (LaunchedFromMap && LorviNoSettings.IsMapVisible)
            {
                ServicesLocation.Messenger.Publish(new HideBottomPanelRequestMessage(this, null));
                await Task.Delay(250);
            }
        }
        
        public void GoBackToContent()
        {
            CloseCommand.Execute();
        }

        /// <summary>
        /// Sealed, so the single footer built in the constructor is the one the base class appends
        /// to the parts list and toggles.
        /// </summary>
        protected override sealed TrainingPart Footer => _footer;

        public override Task<LorviNo.Networking.Models.Responses.Response<List<TrainingCommand>>> GetTrainingParts(int trainingId)
        {
            return TrainingsService.GetTrainingTest(trainingId);
        }
        
        public override void Prepare(TrainingData parameter)
        {
            // base.Prepare stores the parameter and starts the load, or closes the screen when no
            // id is given. Either way, the lines below still run.
            base.Prepare(parameter);
            _footer.TrainingId = parameter.TrainingId;
            // A null SelectedTrainingLight leaves the current selection as it is.
            if (parameter.SelectedTrainingLight == null)
            {
                return;
            }
            SelectedTrainingLight = parameter.SelectedTrainingLight;
        }
    }
}
