/*
 * Routes a tapped list item by its state and type: non-task items and sent tasks are ignored,
 * finished or taken tasks show a sidebar notice, photo-rating tasks open their own view, and the
 * rest go to location selection or to task info. The checks run in this order, so earlier rules
 * win.
 */
namespace LorviNo.Core.Commands.Tasks
{
	using System.Threading.Tasks;
	using Base;
	using Configuration;
	using Data.Models;
	using Messenging.Messages.Main;
	using Messenging.Messages.Tasks;
	using Models.Tasks;
	using Resources;
	using Services;
	using Settings;
	using ViewModels.Base;
	using ViewModels.Main;
	using ViewModels.Rate;
	using ViewModels.Sidebar;
	using Xamarin.Essentials;

	public class ListItemSelectedCommandBuilder : AsyncGuardedCommandBuilder<object>
	{
		private readonly INavigatingObject _navigatingObject;

		public ListItemSelectedCommandBuilder(INavigatingObject navigatingObject)
		{
			_navigatingObject = navigatingObject;
		}

		protected override async Task ExecuteCommandAction(object item)
		{
			var recordItem = item as TaskModelLight;

			if (recordItem == null)
			{
				return;
			}

			if (recordItem.TaskState == TaskState.Sent)
			{
				return;
			}

			if (recordItem.TaskState == TaskState.Complete ||
				recordItem.TaskState == TaskState.AlreadyTook)
			{
				ShowSidebarMvxMessage.Publish(this, null, "Task already finished or taken");

				return;
			}

			SidebarViewModel.CloseIfShown();

			if (recordItem.TaskType == TaskType.RatePhotos)
			{
				var navData = new RatePhotosViewModelNavigationData(
					recordItem.Id,
					recordItem.RateInfoBarFormattingString);
				await _navigatingObject.NavigateTo<RatePhotosViewModel, RatePhotosViewModelNavigationData>(navData);

				return;
			}

			if (InstanceConfig.Current.SplitLocationsIntoTasks)
			{
				// With split locations, a task started at one location cannot be opened while
				// another location is the closest; for example, started id 3 with closest id 5
				// shows a notice and stops.
				if (item is TaskModelLight task && task.StartedLocationId != null)
				{
					if (task.StartedLocationId.Value != task.ClosestLocationId)
					{
						ShowSidebarMvxMessage.Publish(
							this,
							null,
							UserInterface.TaskList_SplitLocations_StartedInOtherLocation);

						return;
					}
				}
			}

			// On iOS, and for outdated tasks or tasks flagged to skip it, location selection is
			// bypassed even when the task has more locations.
			if (DeviceInfo.Platform != DevicePlatform.iOS &&
				recordItem.HasMoreLocations &&
				recordItem.TaskState != TaskState.Outdated && 
				!recordItem.OmmitLocationSelection)
			{
				await _navigatingObject.NavigateTo<SelectLocationViewModel, TaskModelLight>(recordItem);

				return;
			}

			// The skip flag is reset so that it applies to this one opening only.
			recordItem.OmmitLocationSelection = false;
			recordItem.NavigatedFromList = true;
			recordItem.NavigatedFromAgentList = true;

			ServicesLocation.Messenger.Publish(new NavigateToTaskInfoMessage(this, recordItem));
		}
	}
}
