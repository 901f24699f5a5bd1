/*
 * Resolves a task-details request to the main list's own task with the same id and passes that
 * instance, not the message's model, to the TaskSelected handler with the view model as sender.
 * Unknown ids and empty lists stop silently.
 */
using System.Linq;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
	public class NavigateToTaskDetailsRequestedObserver: MvxMessageObserver<NavigateToTaskDetailsRequestMessage>
	{
		private readonly MainViewModel _mainViewModel;

		public NavigateToTaskDetailsRequestedObserver(MainViewModel mainViewModel) : base(observeInBackground: false)
		{
			_mainViewModel = mainViewModel;
		}

		protected override void OnMessageArrived(NavigateToTaskDetailsRequestMessage messageToHandle)
		{
			var task = _mainViewModel.ItemsSource?.Items?.FirstOrDefault(t => t.Id == messageToHandle.TaskModelLight?.Id);
			if (task == null)
				return;

			_mainViewModel.TaskSelected?.Invoke(_mainViewModel, task);
		}
	}
}
