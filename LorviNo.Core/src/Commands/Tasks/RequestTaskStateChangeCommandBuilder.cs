/*
 * Runs the action of a task's state button, chosen by the current task's selected-location state.
 * A run is skipped while the title object reports loading. Otherwise a progress indicator is
 * shown, the matching branch publishes messages or calls the tasks service, and afterwards loading
 * is cleared and progress hidden. Reserving moves a task to the can-go state and starting moves it
 * to the resumable state, so repeated presses move the task forward. Two message types used by the
 * training and start branches are declared alongside.
 */
using MvvmCross;
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Networking.Helpers;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Commands.Tasks
{
    public class RequestTaskStateChangeCommandBuilder : AsyncGuardedCommandBuilder
    {
        /// <summary>
        /// Holds the current task, its state and a loading flag; this command both reads and
        /// updates them.
        /// </summary>
        private readonly TaskCommandsTitle _taskCommandsTitle;
        private readonly ITasksService _tasksService;

        public RequestTaskStateChangeCommandBuilder(TaskCommandsTitle taskCommandsTitle)
            : base()
        {
            _taskCommandsTitle = taskCommandsTitle;
            // The tasks service is resolved from the IoC container at construction instead of
            // being passed in.
            _tasksService = Mvx.IoCProvider.Resolve<ITasksService>();
        }

        protected override async Task ExecuteCommandAction()
        {
            // Guards against overlapping runs: the reserve and start branches set the flag before
            // their awaited call, so a press during that call returns here.
            if (_taskCommandsTitle.IsLoading)
            {
                return;
            }

            ServicesLocation.Messenger.Publish(new ShowProgressMessage(this, true));

            // States without a case here skip straight to clearing loading and hiding progress.
            switch (_taskCommandsTitle.CurrentTask.SelectedLocationTaskState)
            {
                case TaskState.CanResume:
                    if (!_taskCommandsTitle.CurrentTask.StartedLocationId.HasValue)
                    {
                        // This return happens after the progress indicator is shown and skips the
                        // reset at the end, so the indicator is hidden here first.
                        ServicesLocation.Messenger.Publish(new ShowProgressMessage(this, false));
                        return;
                    }

                    // The abandon popup gets the location where the task was started, which the
                    // start branch below records; the last flag is false.
                    var lastLocationId = _taskCommandsTitle.CurrentTask.StartedLocationId.Value;
                    ServicesLocation.Messenger.Publish(new ShowAbandonPopupMvxMessage(this, _taskCommandsTitle.CurrentTask.Id, lastLocationId, false));
                    break;
                case TaskState.TrainingPassed:
                    var taskLocationId = _taskCommandsTitle.CurrentTask.SelectedLocation.Id;
                    ServicesLocation.Messenger.Publish(new ShowAbandonPopupMvxMessage(this, _taskCommandsTitle.CurrentTask.Id, taskLocationId, false));
                    break;
                case TaskState.TrainingNeeded:
                    // Publishes two messages: one asks for the needed training's details by
                    // TrainingNeededId, and the other announces the training start for TaskId.
                    ServicesLocation.Messenger.Publish(new TrainingDetailsRequestedMvxMessage(this, _taskCommandsTitle.TrainingNeededId));
                    ServicesLocation.Messenger.Publish(new TrainingStartedMessage(this, _taskCommandsTitle.TaskId));
                    break;
                case TaskState.ReservationAvailable:
                    _taskCommandsTitle.IsLoading = true;

                    var reserveTokenSource = new CancellationTokenSource();
                    var reservedLocationId = _taskCommandsTitle.CurrentTask.SelectedLocation.Id;

                    // Sends the task, the selected location and the location service's most recent
                    // position; the token source is new and nothing here cancels it.
                    var reserveTaskResponse = await _tasksService.ReserveTask(_taskCommandsTitle.CurrentTask.Id, reservedLocationId, ServicesLocation.LocationService.MostRecentLocation, reserveTokenSource.Token);

                    if (reserveTaskResponse.IsSuccess)
                    {
                        // Both the title's state and the task's selected-location state move to
                        // YouCanGoTitle, so the next press takes the YouCanGoTitle branch and
                        // shows the abandon popup with true.
                        _taskCommandsTitle.TaskState = TaskState.YouCanGoTitle;
                        _taskCommandsTitle.CurrentTask.SelectedLocationTaskState = TaskState.YouCanGoTitle;

                        ServicesLocation.Messenger.Publish(new ChangeTaskStateMvxMessage(this, _taskCommandsTitle.CurrentTask.Id, _taskCommandsTitle.TaskState));
                    }
                    else
                    {
                        ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new Data.DataStructures.SidebarPresentationData
                        {
                            Title = UserInterface.ErrorOccured,
                            Message = reserveTaskResponse.FormattedErrorMessages,
                            Duration = 4000,
                            SidebarType = Data.DataStructures.SidebarType.Error
                        }));
                    }
                    break;
                case TaskState.YouCanGoTitle:
                    var locationId = _taskCommandsTitle.CurrentTask.SelectedLocation.Id;
                    // Unlike the other abandon popups, this one is published with the last flag
                    // set to true.
                    ServicesLocation.Messenger.Publish(new ShowAbandonPopupMvxMessage(this, _taskCommandsTitle.CurrentTask.Id, locationId, true));
                    break;
                case TaskState.NowPossible:
                    _taskCommandsTitle.IsLoading = true;

                    var userId = LorviNo.Networking.Helpers.Settings.Authorization.User.Id;
                    var tokenSource = new CancellationTokenSource();
                    var selectedLocationId = _taskCommandsTitle.CurrentTask.SelectedLocation.Id;

                    var resultResponse = await _tasksService.StartTask(userId, _taskCommandsTitle.CurrentTask.Id, selectedLocationId, ServicesLocation.LocationService.MostRecentLocation, tokenSource.Token);

                    if (resultResponse.IsSuccess)
                    {
                        // After a successful start, the state becomes CanResume and
                        // StartedLocationId is recorded; for example, starting at location 12
                        // makes the next press publish an abandon popup for location 12.
                        _taskCommandsTitle.TaskState = TaskState.CanResume;
                        _taskCommandsTitle.CurrentTask.StartedLocationId = selectedLocationId;
                        _taskCommandsTitle.CurrentTask.SelectedLocationTaskState = TaskState.CanResume;

                        ServicesLocation.Messenger.Publish(new ChangeTaskStateMvxMessage(this, _taskCommandsTitle.CurrentTask.Id, TaskState.CanResume));
                        ServicesLocation.Messenger.Publish(new TaskStartedMessage(this, _taskCommandsTitle.CurrentTask.Id, selectedLocationId));
                    }
                    else
                    {
                        var errorMessage = resultResponse.FormattedErrorMessages;

                        // Any formatted error text containing "error occurred" is replaced by the
                        // internet-connection error text; other errors are shown as received.
                        if (errorMessage.Contains("error occurred"))
                        {
                            errorMessage = UserInterface.InternetConnectionError;
                        }

                        ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new Data.DataStructures.SidebarPresentationData
                        {
                            Title = UserInterface.ErrorOccured,
                            Message = errorMessage,
                            Duration = 4000,
                            SidebarType = Data.DataStructures.SidebarType.Error
                        }));
                    }
                    break;
            }

            // Reached after every branch that completes without returning or throwing, including
            // failed requests, so the next press is accepted again.
            _taskCommandsTitle.IsLoading = false;

            ServicesLocation.Messenger.Publish(new ShowProgressMessage(this, false));
        }
    }

    /// <summary>
    /// Message carrying the id of the task whose training was started; the training-needed branch
    /// publishes it with TaskId.
    /// </summary>
    public class TrainingStartedMessage : MvvmCross.Plugin.Messenger.MvxMessage
    {
        public TrainingStartedMessage(object sender, int taskId)
            : base(sender)
        {
            TaskId = taskId;
        }

        public int TaskId { get; }
    }

    /// <summary>
    /// Message announcing a successful start, with the task id and the location where the task was
    /// started.
    /// </summary>
    public class TaskStartedMessage : MvvmCross.Plugin.Messenger.MvxMessage
    {
        public TaskStartedMessage(object sender, int taskId, int locationId)
            : base(sender)
        {
            TaskId = taskId;
            LocationId = locationId;
        }

        public int TaskId { get; }
        public int LocationId { get; }
    }
}
