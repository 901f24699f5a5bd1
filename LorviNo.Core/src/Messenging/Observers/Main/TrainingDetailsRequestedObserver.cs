/*
 * Opens the training content screen from the main view model, building TrainingData from the
 * message's id and light model with a false first argument, then shows the bottom panel without
 * wrapping content.
 */
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Trainings;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Trainings;

namespace LorviNo.Core.Messenging.Observers.Main
{
	public class TrainingDetailsRequestedObserver: MvxMessageObserver<TrainingDetailsRequestedMvxMessage>
	{
		private readonly MainViewModel _mainViewModel;

		public TrainingDetailsRequestedObserver(MainViewModel mainViewModel) : base(observeInBackground: false)
		{
			_mainViewModel = mainViewModel;
		}

		protected override void OnMessageArrived(TrainingDetailsRequestedMvxMessage messageToHandle)
		{
			_mainViewModel.NavigateTo<TrainingContentViewModel, TrainingData>(new TrainingData(false, messageToHandle.TrainingId, messageToHandle.TrainingLight));
			_mainViewModel.ShowBottomPanel?.Invoke(wrapContent: false, null);
		}
	}
}
