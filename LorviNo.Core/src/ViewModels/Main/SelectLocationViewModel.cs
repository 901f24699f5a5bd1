/*
 * Lets the user choose one of a task's places. Prepare stores the task and fills Locations from
 * it. While the screen is resumed it shows a blur and listens for a chosen place or a hide
 * gesture, and Paused removes the blur and both subscriptions, so these two calls stay paired. A
 * chosen place closes this screen, is written into the task, and the task is passed on through
 * LocationSelectedCommand.
 */
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using System.Windows.Input;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Map;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Main
{
	public class SelectLocationViewModel : BaseApplicationMvxViewModel<TaskModelLight>
	{
		private INavigationService _navigationService;
		private TaskModelLight _selectedTask;
		private MvxSubscriptionToken _token;
		private MvxSubscriptionToken _tokenHide;

		public TaskModelLight SelectedTask
		{
			get => _selectedTask;
			set => this.SetProperty(ref _selectedTask, value);
		}
		public MvxObservableCollection<Geolocation> Locations { get; } = new MvxObservableCollection<Geolocation>();

		public SelectLocationViewModel(INavigationService navigationService)
		{
			_navigationService = navigationService;
		}

		public ICommand LocationSelectedCommand => new ListItemSelectedCommandBuilder(this).BuildCommand();

		public ICommand NavigateCommand => new MvxExceptionGuardedCommand(() =>
		{
			// Uses the place that StartedOrClosestLocation returns, so which place is chosen
			// depends on that method rather than on the Locations list.
			Geolocation geolocation = SelectedTask.StartedOrClosestLocation();
			_navigationService.OpenNavigationApp(geolocation.Address,
				geolocation.Latitude, geolocation.Longitude);
		});

		public override void Prepare(TaskModelLight parameter)
		{
			base.Prepare(parameter);
			// Sets the backing field directly, so no change notification is raised for
			// SelectedTask.
			_selectedTask = parameter;
			Locations.AddRange(parameter.Geolocation);
		}

		private async System.Threading.Tasks.Task GeolocationSelected(GeolocationSelectedMessage msg)
		{
			// Close is awaited first, so the task is changed and LocationSelectedCommand runs only
			// after this screen is gone, with OmmitLocationSelection already true when the command
			// sees the task.
			await Close();
			SelectedTask.SelectedLocation = msg.Geolocation;
			SelectedTask.OmmitLocationSelection = true;
			LocationSelectedCommand.Execute(SelectedTask);
		}

		public override void Resumed()
		{
			base.Resumed();

			ServicesLocation.Messenger.Publish(new ShowBlurRequestedMessage(this));
			// Each resume overwrites both tokens, so the Unsubscribe calls in Paused must run
			// before the next Resumed or the earlier subscriptions can no longer be removed.
			_token = ServicesLocation.Messenger.Subscribe<GeolocationSelectedMessage>(async (msg) => await GeolocationSelected(msg));
			_tokenHide = ServicesLocation.Messenger.Subscribe<LocationGestureHiddenMessage>(msg => CloseCommand.Execute());
		}

		public override void Paused()
		{
			ServicesLocation.Messenger.Publish(new HideBlurMvxMessage(this));

			ServicesLocation.Messenger.Unsubscribe<GeolocationSelectedMessage>(_token);
			ServicesLocation.Messenger.Unsubscribe<LocationGestureHiddenMessage>(_tokenHide);
			base.Paused();
		}
	}
}
