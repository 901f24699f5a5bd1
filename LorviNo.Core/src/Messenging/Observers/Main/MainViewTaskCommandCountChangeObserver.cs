/*
 * Copies completed and total command counts from a message onto the matching task in the main
 * list. For example, a message with task 12, completed 3 and total 5 leaves task 12 showing 3 of
 * 5. A missing list or an unknown task id is ignored.
 */
using System.Linq;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
	public class MainViewTaskCommandCountChangeObserver: MvxMessageObserver<CompletedCountChangeRequestMessage>
	{
		private readonly MainViewModel _mainViewModel;

		public MainViewTaskCommandCountChangeObserver(MainViewModel mainViewModel) : base(observeInBackground: false)
		{
			_mainViewModel = mainViewModel;
		}

		protected override void OnMessageArrived(CompletedCountChangeRequestMessage messageToHandle)
		{
			var task = _mainViewModel.ItemsSource?.Items?.FirstOrDefault(t => t.Id == messageToHandle.TaskId);
			if (task == null)
				return;

			task.CommandsCountFinished = messageToHandle.CompletedCommandsCount;
			task.CommandsCountTotal = messageToHandle.TotalCommandsCount;
		}
	}
}
