/*
 * Finishes a task from its footer row: FinishTaskCommand runs FinishTaskCommandExecuteAction,
 * which first re-sends completed but not yet uploaded commands on the path, then flattens the path
 * into command ids and calls ITasksService.MarkAsFinished. If the server rejects the call with a
 * JSON list of ids in RawErrorMessage, those commands are re-sent and the finish call is made once
 * more. ApiCall, IsLoading and _success feed ShowButton and ShowLoader, so the view shows a loader
 * while a call runs and hides the button after success. A successful finish publishes messages
 * that set the task state to Finished and ask the task list to rescroll and reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using Newtonsoft.Json;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions;
using LorviNo.Core.Messenging.Messages.CommandCenter;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Models.Tasks.Command
{
    public class TaskCommandFooter : BaseTaskCommand
    {
        private readonly TaskModelLight _currentTask;
        /// <summary>
        /// Stored by reference, not copied, so upload flags changed elsewhere on these commands are
        /// seen by FinishButtonText and by the re-upload selection.
        /// </summary>
        private readonly List<TaskCommand> _currentPath;
        private bool _canFinish;
        private bool _apiCall;
        private string _footerText;
        private string _footerTitleText;
        private bool _isLoading;
        /// <summary>
        /// Optional callback run once for each command that ReUploadCommands manages to send.
        /// </summary>
        private readonly Action<TaskCommand> _onReuploadedItem;
        /// <summary>
        /// Set only after a successful finish; it keeps ShowButton false from then on, and it
        /// raises no change notification of its own.
        /// </summary>
        private bool _success = false;

        public override bool IsExpandableCommand => false;

        public bool IsStandardEndScreen { get; set; } = true;

        public TaskCommandFooter(TaskModelLight parameter, List<TaskCommand> currentPath, Action<TaskCommand> onReuploadedItem = null)
        {
            _currentTask = parameter;
            _currentPath = currentPath;
            _onReuploadedItem = onReuploadedItem;
            OptionType = OptionType.Footer;
            ApiCall = false;
        }

        protected override TaskType GetTaskType()
        {
            if (_currentTask == null)
            {
                return base.GetTaskType();
            }

            return _currentTask.TaskType;
        }

        public string FooterTitleText
        {
            // A null or empty title falls back to the congratulations text, so callers can clear
            // it by assigning an empty string.
            get => !string.IsNullOrEmpty(_footerTitleText) ?
                _footerTitleText :
                UserInterface.TaskFinishedCongratulations;
            set
            {
                if (_footerTitleText != value)
                {
                    _footerTitleText = value;
                    OnPropertyChanged(nameof(FooterTitleText));
                }
            }
        }

        public string FooterText
        {
            get => _footerText;
            set
            {
                if (_footerText != value)
                {
                    _footerText = value;
                    OnPropertyChanged(nameof(FooterText));
                }
            }
        }

        /// <summary>
        /// Shows the send-and-finish label while any command on the path is not uploaded; an empty
        /// path gives the plain finish label.
        /// </summary>
        public string FinishButtonText => _currentPath.Any(i => !i.IsUploaded) ? UserInterface.TaskInfoButton_SendAndFinish : UserInterface.TaskInfoButton_Finish;

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// ShowButton, ShowLoader and FinishButtonText have no setters, so this setter raises their
        /// change events to make bound views refresh them.
        /// </summary>
        public bool CanFinish
        {
            get => _canFinish;
            set
            {
                _canFinish = value;
                OnPropertyChanged(nameof(CanFinish));
                OnPropertyChanged(nameof(FinishButtonText));
                OnPropertyChanged(nameof(ShowButton));
                OnPropertyChanged(nameof(ShowLoader));
            }
        }

        public bool ApiCall
        {
            get => _apiCall;
            set
            {
                _apiCall = value;
                OnPropertyChanged(nameof(ApiCall));
                OnPropertyChanged(nameof(ShowButton));
                OnPropertyChanged(nameof(ShowLoader));
            }
        }

        /// <summary>
        /// Example: CanFinish true, ApiCall false and no success yet shows the button; once ApiCall
        /// turns true the button hides and ShowLoader becomes true.
        /// </summary>
        public bool ShowButton => CanFinish && !ApiCall && _success == false;
        public bool ShowLoader => CanFinish && ApiCall;

        public bool FinishedAlready { get; set; }

        /// <summary>
        /// A new MvxCommand is built on every read of this property.
        /// </summary>
        [JsonIgnore]
        public ICommand FinishTaskCommand => new MvxCommand(FinishTaskCommandExecuteAction);

        /// <summary>
        /// Sends commands one at a time and stops at the first failure, resetting that command's
        /// flags and IsLoading and returning false; commands sent before it stay uploaded. An empty
        /// sequence returns true.
        /// </summary>
        private async Task<bool> ReUploadCommands(IEnumerable<TaskCommand> toReupload, ICommandsService commandsService)
        {
            foreach (TaskCommand taskCommand in toReupload)
            {
                Response response = await commandsService.AnswerCommand(taskCommand);
                if (!response.IsSuccess)
                {
                    taskCommand.IsUploading = false;
                    taskCommand.IsUploaded = false;
                    IsLoading = false;
                    return false;
                }

                taskCommand.IsUploaded = true;
                _onReuploadedItem?.Invoke(taskCommand);
            }

            return true;
        }

        /// <summary>
        /// Turns a JSON array of ints such as "[12,15]" into a list; text that is not valid JSON
        /// for that type yields null instead of an exception.
        /// </summary>
        private static List<int> TryParseIds(string raw)
        {
            try
            {
                return JsonConvert.DeserializeObject<List<int>>(raw);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// The lock makes the read and set of ApiCall one step, so two quick taps cannot both pass;
        /// it is released before any await, which C# does not allow inside a lock.
        /// </summary>
        private readonly object _key = new object();
        private async void FinishTaskCommandExecuteAction()
        {
            lock (_key)
            {
                if (ApiCall)
                {
                    return;
                }

                ApiCall = true;
            }

            if (IsLoading)
            {
                return;
            }

            IsLoading = true;
            var commandsService = Mvx.IoCProvider.Resolve<ICommandsService>();
            commandsService.ClearCounter(_currentTask.Id);

            // Deferred LINQ query: Any and ReUploadCommands each enumerate _currentPath again and
            // see the current flags.
            var unuploaded = _currentPath.Where(t => t.IsCompleted && !t.IsUploaded);
            if (unuploaded.Any())
            {
                // True when any pending command is still uploading; the method then resets both
                // flags and returns so a later tap can retry.
                var uploaded = unuploaded.Any(n => n.IsUploading);
                if (uploaded)
                {
                    IsLoading = false;
                    ApiCall = false;
                    return;
                }

                await ReUploadCommands(unuploaded, commandsService);
            }

            IsLoading = false;

            var taskService = Mvx.IoCProvider.Resolve<ITasksService>();
            // The location where the task was started takes priority; the selected location's id
            // is used only when none was recorded.
            int locationId = _currentTask.StartedLocationId ?? _currentTask.SelectedLocation.Id;

            // Flattens the path into ids: a group contributes its subtasks' ids instead of its
            // own, a duplicate contributes each distinct id from its items with nested groups
            // expanded, and anything else adds its own id. Example: path [A(1), Group{3,4}] gives
            // [1,3,4]; a duplicate whose two items each hold {5, Group{6,7}} adds 5, 6 and 7 once.
            List<int> currentPathList = new List<int>();
            foreach (TaskCommand i in _currentPath)
            {
                if (i is TaskCommandGroup  groupCommand)
                {
                    IEnumerable<int> ids = groupCommand.SubtasksCollection.Select(x => x.CommandId);
                    currentPathList.AddRange(ids);
                    
                }
                else if (i is TaskCommandDuplicate  duplicateCommand)
                {
                    List<int> idsDuplicated = new List<int>();
                    foreach (var item in duplicateCommand.DuplicatedItemsCollection)
                    {
                        foreach (var subCommand in item.SubtasksCollection)
                        {
                            if (subCommand is TaskCommandGroup groupCommandDup)
                            {
                                foreach (var groupCommDup in groupCommandDup.SubtasksCollection)
                                {
                                    if (!idsDuplicated.Contains(groupCommDup.CommandId))
                                        idsDuplicated.Add(groupCommDup.CommandId);
                                }
                            }
                            else
                            {
                                if (!idsDuplicated.Contains(subCommand.CommandId))
                                    idsDuplicated.Add(subCommand.CommandId);
                            }

                        }
                    }

                    currentPathList.AddRange(idsDuplicated);
                }
                else
                {
                    currentPathList.Add(i.CommandId);
                }
            }

            // Only this first finish call is cancelled after 6000 ms.
            var tokenSource = new CancellationTokenSource();
            tokenSource.CancelAfter(6000);
            Response response1 = await taskService.MarkAsFinished(_currentTask.Id, currentPathList, locationId, ServicesLocation.LocationService.MostRecentLocation, tokenSource.Token); 
            // A timeout, or error text containing that phrase, is reported as a connection problem
            // in a six-second warning; ApiCall is reset so the user can tap again.
            if (tokenSource.IsCancellationRequested || response1.FormattedErrorMessages.Contains("host is known"))
            {
                
                ShowSidebarMvxMessage.Publish(this, UserInterface.ErrorOccured,
                    UserInterface.InternetConnectionError,
                    SidebarType.Warning, 6000);
                ApiCall = false;
                return;
            }


            if (!response1.IsSuccess)
            {
                // The server may put the ids of commands it lacks in RawErrorMessage; anything
                // that does not parse as an int list leads to the generic error branch.
                var ids = string.IsNullOrEmpty(response1.RawErrorMessage) ? null : TryParseIds(response1.RawErrorMessage);
                if (ids != null)
                {
                    // Only path entries whose own CommandId is in the server's list are re-sent.
                    var toReupload = _currentPath.Where(i => ids.Contains(i.CommandId));

                    bool result = await ReUploadCommands(toReupload, commandsService);
                    if (!result)
                    {
                        ApiCall = false;
                        return;
                    }

                    // Repeats the finish call with the same flattened id list and location.
                    response1 = await taskService.MarkAsFinished(_currentTask.Id, currentPathList, locationId, ServicesLocation.LocationService.MostRecentLocation);
                    if (!response1.IsSuccess)
                    {
                        if (!string.IsNullOrEmpty(response1.RawErrorMessage))
                        {
                            // After a second rejection the listed commands are marked not
                            // uploaded, so FinishButtonText and the next tap treat them as
                            // pending; an unparsable message resets nothing.
                            ids = TryParseIds(response1.RawErrorMessage) ?? new List<int>();
                            foreach (TaskCommand i in _currentPath.Where(i => ids.Contains(i.CommandId)))
                            {
                                i.IsUploaded = false;
                                i.IsUploading = false;
                            }
                        }

                        ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this,
                            new SidebarPresentationData()
                            {
                                Title = UserInterface.ErrorOccured, Message = response1.FormattedErrorMessages, Duration = 4000, SidebarType = SidebarType.Warning
                            }));
                        ApiCall = false;
                        return;
                    }
                }
                else
                {
                    ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new SidebarPresentationData()
                    {
                        Message = UserInterface.ErrorOccured, Duration = 4000, SidebarType = SidebarType.Warning
                    }));
                    ApiCall = false;
                    IsLoading = false;
                    return;
                }
            }

            // With a custom end screen the existing FooterText is kept.
            if (IsStandardEndScreen)
            {
                FooterText = UserInterface.Shell_Task_Done;
            }
            FinishedAlready = true;
            ServicesLocation.Messenger.Publish(new ChangeTaskStateMvxMessage(this, _currentTask.Id, TaskState.Finished));
            ServicesLocation.Messenger.Publish(new ReScrollRecyclerMessage(this, _currentTask));
            ServicesLocation.Messenger.Publish(new TasksCollectionReloadRequestMessage(this));
            // _success must be set before ApiCall is cleared, because the ApiCall setter raises
            // the ShowButton change that reads it.
            _success = true;
            IsLoading = false;
            ApiCall = false;
        }
    }
}
