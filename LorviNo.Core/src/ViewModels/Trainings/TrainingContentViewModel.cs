/*
 * Prepares a training content screen in four steps: it checks the navigation parameter, finds the
 * training, starts it on the server if it is not started yet, and only then calls the base
 * Prepare. Each failure path sets DataLoadingFailed, clears DataLoadingInProgress and returns, so
 * the base Prepare never runs for it. A failure to start also shows an error sidebar for four
 * seconds. The footer is created once, with input disabled. When the screen was launched from the
 * map and the map is visible, closing first publishes a request to hide the bottom panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Trainings;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.Resources;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.ViewModels.Trainings
{
	public class TrainingContentViewModel : TrainingViewModel
	{
		private readonly TrainingContentFooter _footer;

		public TrainingContentViewModel(ITrainingsService trainingsService) : base(trainingsService)
		{
			_footer = new TrainingContentFooter(this)
			{
				InputDisabled = true,
			};
		}

		protected sealed override TrainingPart Footer => _footer;

		public override Task<Response<List<TrainingCommand>>> GetTrainingParts(int trainingId)
		{
			return TrainingsService.GetTrainingContent(trainingId);
		}

		public override async void Prepare(TrainingData parameter)
		{
			DataLoadingFailed = false;
			DataLoadingInProgress = true;

			if (parameter == null || !parameter.TrainingId.HasValue)
			{
				DataLoadingFailed = true;
				DataLoadingInProgress = false;
				return;
			}

			// The full training list is fetched only when the parameter has no
			// SelectedTrainingLight. A null Results or no matching Id leaves tr null, which the
			// next branch treats as a failure.
			var tr =
				parameter.SelectedTrainingLight ??
				(await TrainingsService.GetTrainings()).Results?.FirstOrDefault(training =>
					training.Id == parameter.TrainingId.Value);

			if (tr == null)
			{
				DataLoadingFailed = true;
				DataLoadingInProgress = false;
				return;
			}

			if (!tr.IsStarted)
			{
				var response = await TrainingsService.StartTraining(tr.Id);

				if (!response.IsSuccess)
				{
					// Starting failed: the error is shown in a sidebar and the load is marked
					// as failed.
					ShowErrorSidebar(response.FormattedErrorMessages);
					DataLoadingFailed = true;
					DataLoadingInProgress = false;
					return;
				}
			}

			DataLoadingFailed = false;
			DataLoadingInProgress = false;
			// SelectedTrainingLight is assigned only after any needed start has succeeded, and
			// before the base Prepare runs.
			SelectedTrainingLight = tr;
			base.Prepare(parameter);
		}

		public override MvxCommand CloseCommand =>
			new MvxCommand(async () =>
			{
				if (LaunchedFromMap && LorviNoSettings.IsMapVisible)
				{
					ServicesLocation.Messenger.Publish(new HideBottomPanelRequestMessage(this));
					// Closing waits 250 ms after the hide request is published. Without the map
					// condition, the base close runs at once.
					await Task.Delay(250);
				}
				base.CloseCommand.Execute();
			});

		private void ShowErrorSidebar(string message)
		{
			ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this,
				new SidebarPresentationData
				{
					Title = UserInterface.ErrorOccured,
					Message = message,
					Duration = 4000,
					SidebarType = SidebarType.Error
				}));
		}
	}
}
