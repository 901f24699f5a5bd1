/*
 * Footer command that finishes a task. FinishTaskCommand ignores presses while a request is
 * running. It asks for confirmation when a command on the current path is completed but not
 * uploaded. It then sends the path's command ids, the location and the most recent device position
 * to ITasksService.MarkAsFinished. Failure shows an error sidebar. Success sets the done text and
 * publishes state change, rescroll and reload messages; MainTasksCollectionReloadObserver handles
 * the reload.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using Newtonsoft.Json;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.CommandCenter;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Services;
using static LorviNo.Core.Services.ServicesLocation;
using LorviNo.Core.Services.Tasks;

namespace LorviNo.Core.Models.Tasks.Command
{
    public class TaskCommandsFooter : BaseTaskCommand
    {
        private readonly TaskModelLight _currentTask;
        /// <summary>
        /// The list reference is kept, so its contents are read at finish time, including any later
        /// changes by its owner.
        /// </summary>
        private readonly List<TaskCommand> _currentPath;
        private bool _canFinish;
        private string _footerText;
        private bool _isLoading;

        public TaskCommandsFooter(TaskModelLight parameter, List<TaskCommand> currentPath)
        {
            _currentTask = parameter;
            _currentPath = currentPath;
            OptionType = OptionType.CommandFooter;
        }

        public string FooterText
        {
            get => _footerText;
            set
            {
                // Notifies only on an actual change.
                if (_footerText != value)
                {
                    _footerText = value;
                    OnPropertyChanged(nameof(FooterText));
                }
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        public bool CanFinish
        {
            get => _canFinish;
            set
            {
                _canFinish = value;
                OnPropertyChanged(nameof(CanFinish));
            }
        }

        [JsonIgnore]
        public ICommand FinishTaskCommand => new MvxCommand(FinishTaskCommandExecuteAction);
        private async void FinishTaskCommandExecuteAction()
        {
            // IsLoading is a re-entry guard: a second press during the dialog or the request
            // returns at once.
            if (IsLoading)
            {
                return;
            }
            
            IsLoading = true;

            // True when some command is completed but not yet uploaded; the agent must then
            // confirm before finishing.
            var hasCompletedNotUploaded = _currentPath.Any(t => t.IsCompleted && !t.IsUploaded);
            if (hasCompletedNotUploaded)
            {
                var confirmConfig = new ConfirmConfig
                {
                    AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>()?.TaskInProgressConfirmDialogStyle,
                    Title = Resources.UserInterface.TaskInfo_NotUploaded_Title,
                    Message = Resources.UserInterface.TaskInfo_NotUploaded_Message,
                    OkText = Resources.UserInterface.Yes,
                    CancelText = Resources.UserInterface.No
                };
                
                bool confirmed = await Mvx.IoCProvider.Resolve<IUserDialogs>().ConfirmAsync(confirmConfig);
                // Declining resets IsLoading so the button can be pressed again.
                if (!confirmed)
                {
                    IsLoading = false;
                    return;
                }
            }


            var taskService = Mvx.IoCProvider.Resolve<ITasksService>();

            // StartedLocationId takes precedence. SelectedLocation is used only when it is null,
            // and it must then be set.
            var locationId = _currentTask.StartedLocationId ?? _currentTask.SelectedLocation.Id;
            // Ids of every command on the path are sent, whether completed or not.
            List<int> commands = _currentPath.Select(c => c.CommandId).ToList();
            var response = await taskService.MarkAsFinished(_currentTask.Id, commands, locationId, LocationService.MostRecentLocation);

            if (!response.IsSuccess)
            {
                // The error sidebar shows the response's formatted messages. IsLoading is still
                // reset below, so the agent can retry.
                var message = new ShowSidebarMvxMessage(this, new SidebarPresentationData { Title = "Wystąpił problem", Message = response.FormattedErrorMessages, Duration = 4000, SidebarType = SidebarType.Error });
                ServicesLocation.Messenger.Publish(message);
            }
            else
            {
                FooterText = Resources.UserInterface.Shell_Task_Done;

                // Messages are published in order: the Finished state change, then the rescroll,
                // then the reload request.
                ServicesLocation.Messenger.Publish(new ChangeTaskStateMvxMessage(this, _currentTask.Id, TaskState.Finished));
                ServicesLocation.Messenger.Publish(new ReScrollRecyclerMessage(this, _currentTask));
                ServicesLocation.Messenger.Publish(new TasksCollectionReloadRequestMessage(this));
            }

            // Reached in both outcomes. An exception from MarkAsFinished would skip it and leave
            // IsLoading true, blocking further presses.
            IsLoading = false;
        }
    }
}
