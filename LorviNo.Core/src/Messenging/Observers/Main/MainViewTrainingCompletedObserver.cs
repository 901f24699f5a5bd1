/*
 * When a training is finished, every listed task that waited on it stops showing training in
 * progress and loses that requirement.
 */
using System.Linq;
using LorviNo.Core.Messenging.Messages.Training;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
	public class MainViewTrainingCompletedObserver: MvxMessageObserver<TrainingCompletedMvxMessage>
	{
		private readonly MainViewModel _mainViewModel;

		public MainViewTrainingCompletedObserver(MainViewModel mainViewModel) : base(observeInBackground: false)
		{
			_mainViewModel = mainViewModel;
		}

		protected override void OnMessageArrived(TrainingCompletedMvxMessage messageToHandle)
		{
			if (!messageToHandle.IsCompleted)
				return;

			var trainingNeededTasks = _mainViewModel.ItemsSource?.Items?.Where(x => x.TrainingNeededId == messageToHandle.TrainingId);
			if (trainingNeededTasks == null)
				return;

			foreach (var task in trainingNeededTasks)
			{
				task.IsTrainingInProgress = false;
				task.RequiredTrainings?.Remove(messageToHandle.TrainingId);
				// This is true only for a non-null list that is now empty. A task needing
				// trainings 3 and 7 keeps its state when 3 completes and becomes New after 7; a
				// null list never changes the state.
				if (task.RequiredTrainings?.Any() == false)
					task.TaskState = Data.Models.TaskState.New;
			}
		}
	}
}
