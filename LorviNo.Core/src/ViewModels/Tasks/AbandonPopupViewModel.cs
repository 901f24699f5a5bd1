/*
 * Backs a confirmation popup that either cancels a task or cancels its reservation, depending on a
 * flag passed to Prepare. Prepare must run before YesCommand, because the command reads the task
 * id, start location id and flag that Prepare stores. Both commands hide the blur overlay through
 * the messenger and close the popup. Only a successful Yes also broadcasts the task's new state
 * and a request to reload the task list.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.CommandCenter;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Base;
using Xamarin.Essentials;

namespace LorviNo.Core.ViewModels.Tasks
{
    public class AbandonPopupViewModel : BaseApplicationMvxViewModel<AbandonPopupPresentationData>
    {
        private readonly ITasksService _tasksService;

        public AbandonPopupViewModel(ITasksService tasksService)
        {
            _tasksService = tasksService;
        }
        
        public override void Prepare(AbandonPopupPresentationData parameter)
        {
            Title = parameter.Title;
            Message = parameter.Message;
            TaskId = parameter.TaskId;
            TaskStartedLocationId = parameter.TaskStartedLocationId;

            // Picks the service call in YesCommand: true calls CancelReservation, false calls
            // CancelTask.
            _cancelReservation = parameter.CancelReservation;
        }

        public int TaskId { get; set; }
        public int TaskStartedLocationId { get; set; }

        private string _title;
        private string _message;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        private bool _isLoading;

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged, unlike Title and
        /// Message, which go through SetProperty.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        private bool _cancelReservation;

        /// <summary>
        /// Each read of this property builds a new MvxCommand. Both service calls get the same ids
        /// and the location service's most recent location.
        /// </summary>
        public ICommand YesCommand => new MvxCommand(async () =>
        {
            IsLoading = true;

            var result = _cancelReservation
                ? await _tasksService.CancelReservation(TaskId, TaskStartedLocationId,
                    ServicesLocation.LocationService.MostRecentLocation)
                : await _tasksService.CancelTask(TaskId, TaskStartedLocationId,
                    ServicesLocation.LocationService.MostRecentLocation);
            
            // The blur is hidden and the popup closed before the result is checked, so the popup
            // goes away on both success and failure.
            ServicesLocation.Messenger.Publish(new HideBlurMvxMessage(this));
            
            IsLoading = false;
            await Close();

            // On failure the service's formatted error messages go to the sidebar, and no state
            // change or reload is published.
            if (!result.IsSuccess)
            {
                ShowSidebarMvxMessage.Publish(this, message: result.FormattedErrorMessages);
                return;
            }

            // On success the task is moved to ReceiventSelected first, and then the task list is
            // asked to reload.
            ServicesLocation.Messenger.Publish(new ChangeTaskStateMvxMessage(this, TaskId, TaskState.ReceiventSelected));
            ServicesLocation.Messenger.Publish(new TasksCollectionReloadRequestMessage(this));
        });

        public ICommand NoCommand => new MvxCommand(async () =>
        {
            // Waits 550 ms before the blur is hidden and the popup closes.
            await Task.Delay(550);
            ServicesLocation.Messenger.Publish(new HideBlurMvxMessage(this));
            await Close();
            return;
        });
    }
}
