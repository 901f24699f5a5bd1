/*
 * Marks the main list's task with the message's id as training in progress and ignores unknown
 * ids. MainViewTrainingCompletedObserver clears the same flag when the training completes.
 */
using System.Linq;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
	public class TrainingStartedObserver: MvxMessageObserver<TrainingStartedMessage>
	{
		private readonly MainViewModel _mainViewModel;

		public TrainingStartedObserver(MainViewModel mainViewModel) : base(observeInBackground: false)
		{
			_mainViewModel = mainViewModel;
		}

		protected override void OnMessageArrived(TrainingStartedMessage messageToHandle)
		{
			var task = _mainViewModel.Items.FirstOrDefault(t => t.Id == messageToHandle.TaskId);
			if (task == null)
				return;

			task.IsTrainingInProgress = true;
		}
	}
}
