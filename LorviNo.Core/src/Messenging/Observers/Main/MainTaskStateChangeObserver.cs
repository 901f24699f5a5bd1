/*
 * Applies a task state change to the matching task in the main list, updating its reservation
 * time, map marker and locations. It then re-scrolls the list, refreshes the selected state and
 * reloads items.
 */
using System.Linq;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
	public class MainTaskStateChangeObserver: MvxMessageObserver<ChangeTaskStateMvxMessage>
	{
		private readonly MainViewModel _mainViewModel;

		public MainTaskStateChangeObserver(MainViewModel mainViewModel) : base(observeInBackground: false)
		{
			_mainViewModel = mainViewModel;
		}

		protected override void OnMessageArrived(ChangeTaskStateMvxMessage messageToHandle)
		{
			// Tasks are matched by Id; a missing list or an unknown id ends handling here with no
			// side effects.
			var task = _mainViewModel.ItemsSource?.Items?.FirstOrDefault(t => t.Id == messageToHandle.Id);
			if (task == null)
				return;

			task.TaskState = messageToHandle.TaskState;
			switch (messageToHandle.TaskState)
			{
				case TaskState.CheapestPath:
				case TaskState.ClosestPath:
				case TaskState.InProgress:
					// Entering any of these three states stamps the reservation with the local
					// current time; other states only get the state assignment above.
					task.ReservationDate = System.DateTime.Now;
					break;
				case TaskState.New:
					task.ReservationDate = null;
					_mainViewModel.GoogleMapHandler?.SetMapInteractionEnabled(LorviNoSettings.IsMapVisible);
					_mainViewModel.SearchInThisAreaVisible = LorviNoSettings.IsMapVisible;
					_mainViewModel.RemoveMarker(task);

					// The old marker is removed before the started location is pruned, so a marker
					// is re-added only if other locations remain. Geolocation must not be null
					// here.
					task.Geolocation.RemoveAll(x => x.Id == task.StartedLocationId);
					task.SelectedLocation = null;
					if (task.Geolocation.Any())
						_mainViewModel.AddMarker(task);
					_mainViewModel.SelectAndZoomToClosestTask();
					break;
			}

			ServicesLocation.Messenger.Publish(new ReScrollRecyclerMessage(sender: this, task: task));
			_mainViewModel.RaisePropertyChanged(nameof(MainViewModel.SelectedAgentTaskState));
			// Cancels the view model's current cancellation source before LoadMoreItems runs.
			_mainViewModel.TaskCancellationSource?.Cancel();
			_mainViewModel.LoadMoreItems();
		}
	}
}
