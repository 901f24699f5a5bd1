/*
 * Drives the screen that lists one task's commands. It loads the commands from ICommandsService
 * and turns footer-type commands into settings on Footer. It then links the rest into an ordered
 * path by following NextCommandId from the command marked IsFirst, folds commands that carry a
 * GroupId into group commands, and pairs each duplicate with the command it copies. Finally it
 * lays out CommandsCollection as header, go-to command, path and footer. Prepare must run first:
 * it builds Header, Footer and the go-to command, starts the load, and opens the gate that Resumed
 * awaits. Every change to CommandsCollection recomputes the finish state and progress counters and
 * publishes the completed count.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.AppCenter.Crashes;
using MvvmCross.Binding.Extensions;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Messenging.Observers.TaskInfo;
using LorviNo.Core.Messenging.Observers.Training;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Duplicate;
using static LorviNo.Core.Services.ServicesLocation;

namespace LorviNo.Core.ViewModels.Tasks
{
    /// <summary>
    /// Generic over the light task model passed to Prepare. Subclasses supply only the title row,
    /// through CreateHeader.
    /// </summary>
    public abstract class TaskInfoViewModel<TTaskModelLight> : BaseApplicationMvxViewModel<TTaskModelLight>, ITaskCollapser
        where TTaskModelLight : TaskModelLight
    {   
        /// <summary>
        /// Path rebuilt by CreateCurrentPath. In the CorrectionPassedToAgent state it holds only
        /// the commands to correct; otherwise it holds every linked command.
        /// CreateCommandsCollection reads it after each rebuild.
        /// </summary>
        private readonly List<TaskCommand> _newPath;
        /// <summary>
        /// Every linked command, in link order. The same list instance is handed to the footer in
        /// Prepare, so CreateCurrentPath clears and refills it in place rather than replacing it.
        /// </summary>
        private readonly List<TaskCommand> _currerntFullUserPath = new List<TaskCommand>();
        /// <summary>
        /// Completed once, at the end of Prepare. Resumed awaits it so that it never reads Footer
        /// or CommandsCollection before they exist.
        /// </summary>
        private readonly TaskCompletionSource<bool> _resumeSource;
        /// <summary>
        /// A single go-to row, created once and re-added at index 1 on each rebuild, so its state
        /// survives reloads.
        /// </summary>
        private readonly TaskCommandGoTo _taskCommandGoTo;

        private TaskModelLight _currentTask;
        private bool _dataLoadingFailed;
        private bool _dataLoadingInProgress;

        /// <summary>
        /// Commands from the last successful load, without footer-type commands and not yet
        /// ordered. The path lists are built from it.
        /// </summary>
        internal readonly List<TaskCommand> ItemSource;

        /// <summary>
        /// Replaced on each UpdatePath call. It is completed only when CreateCommandsCollection
        /// runs to its end.
        /// </summary>
        private TaskCompletionSource<bool> _updateSource;

        public Action OnLoaded;
        public EventHandler ScrollToFooterRequested;

        /// <summary>
        /// The int is the index of the collapsing row in CommandsCollection.
        /// </summary>
        public EventHandler<int> TaskItemCollapseStart;

        /// <summary>
        /// The int is the index of the expanding row in CommandsCollection.
        /// </summary>
        public EventHandler<int> TaskItemExpandStart;

        public TaskInfoViewModel(ICommandsService commandsService)
        {
            CommandsService = commandsService;
            CancellationTokenSources = new List<CancellationTokenSource>();

            // Each observer is given this instance, so message handling elsewhere can call back
            // into the path and collection methods below.
            MessageObservers.AddObservers(new TaskInfoStartedObserver<TTaskModelLight>(this));
            MessageObservers.AddObservers(new TaskInfoTrainingCompletedObserver<TTaskModelLight>(this));
            MessageObservers.AddObservers(new TaskInfoTaskStateChangeObserver<TTaskModelLight>(this));
            MessageObservers.AddObservers(new TaskInfoNextCommandObserver<TTaskModelLight>(this));
            MessageObservers.AddObservers(new TaskInfoDuplicateCompletedObserver<TTaskModelLight>(this));
            MessageObservers.AddObservers(new TaskInfoCompleteCheckObserver<TTaskModelLight>(this));
            MessageObservers.AddObservers(new TaskInfoInputCheckRequestObserver<TTaskModelLight>(this));
            MessageObservers.AddObservers(new TaskInfoReloadCommandObserver<TTaskModelLight>(this));
            MessageObservers.AddObservers(new TaskInfoUpdateCurrentPathObserver<TTaskModelLight>(this));
            MessageObservers.AddObservers(new TaskInfoFinishTaskRequestObserver<TTaskModelLight>(this));
            MessageObservers.AddObservers(new TaskInfoUpdateGroupContentObserver<TTaskModelLight>(this));
            MessageObservers.AddObservers(new TaskInfoCheckGroupCompleteObserver<TTaskModelLight>(this));
            MessageObservers.AddObservers(new RequestCurrentCommandsPathMessageObserver<TTaskModelLight>(this));

            ItemSource = new List<TaskCommand>();
            CurrentPath = new List<TaskCommand>();
            _newPath = new List<TaskCommand>();

            _taskCommandGoTo = new TaskCommandGoTo();

            _resumeSource = new TaskCompletionSource<bool>();
            CommandsCollection = new MvxObservableCollection<BaseTaskCommand>();
            // Subscribed before any item is added, so every Clear, Add or replacement, including
            // those from SelectItem and the footer callback, refreshes the counters.
            CommandsCollection.CollectionChanged += CommandsCollectionOnCollectionChanged;

            ViewModelPrepared = false;
        }

        public override bool IsTaskInfoViewModel => true;

        public List<TaskCommand> CurrentPath { get; }

        public bool ViewModelPrepared { get; set; }

        public TaskModelLight CurrentTask
        {
            get => _currentTask;
            set
            {
                _currentTask = value;
                // Raises change for every property, because nearly all bound values derive from
                // the task.
                RaiseAllPropertiesChanged();
            }
        }

        public TaskCommandsTitle Header { get; private set; }

        public TaskCommandFooter Footer { get; private set; }

        public ICommandsService CommandsService { get; }
        
        public MvxObservableCollection<BaseTaskCommand> CommandsCollection { get; }

        /// <summary>
        /// A new command instance is built on each read of the property.
        /// </summary>
        public ICommand ReloadTaskCommandsCommand => new MvxCommand(ReloadTaskCommands);

        /// <summary>
        /// Taps are ignored unless the task is in Execution. An already expanded command is also
        /// ignored, except a duplicate, which must still be openable while expanded.
        /// </summary>
        public ICommand InfoItemSelectedCommand =>
            new MvxExceptionGuardedCommand<object>(item =>
            {
                var taskCommand = item as TaskCommand;

                if (CurrentTask.TaskState != TaskState.Execution)
                {
                    return;
                }

                if (taskCommand.IsExpanded && !(taskCommand is TaskCommandDuplicate))
                {
                    return;
                }

                ItemClick(item);
            });

        /// <summary>
        /// Requires a non-empty path, because All alone would return true on an empty list and
        /// allow finishing with no commands.
        /// </summary>
        public bool CanFinishTask => CurrentPath.Any() && CurrentPath.All(x => x.IsCompleted && !x.IsExpanded);

        public int TasksTotal => CommandsCollection.OfType<TaskCommand>().Count();

        public int TasksCompleted => CommandsCollection.OfType<TaskCommand>().Count(taskCommand => taskCommand.IsCompleted);

        public int TasksUploaded => CommandsCollection.OfType<TaskCommand>().Count(taskCommand => taskCommand.IsUploaded);

        public int TasksCompletedOrUploaded => CommandsCollection.OfType<TaskCommand>().Count(taskCommand => taskCommand.IsCompletedOrUploaded);

        /// <summary>
        /// Shows the congratulations text once finishing is allowed. Otherwise it shows a count
        /// such as "3/5" for three done or uploaded out of five commands.
        /// </summary>
        public string TasksCompletedTitle => CanFinishTask ? UserInterface.TaskInfoTitle_congratulations : $"{TasksCompletedOrUploaded}/{TasksTotal}";

        /// <summary>
        /// Uses integer division, so 3 of 8 gives 300 / 8 = 37. The zero check keeps an empty
        /// collection at 0 instead of dividing by zero.
        /// </summary>
        public int TasksCompletedPercentage => TasksTotal == 0 ? 0 : 100 * TasksCompletedOrUploaded / TasksTotal;

        public List<CancellationTokenSource> CancellationTokenSources { get; }

        /// <summary>
        /// When the task was not opened from the task list, the command only asks for the bottom
        /// panel to hide and returns without closing. When it was opened from the list, it asks for
        /// the list to reopen and resets the flag, so the next close takes the other branch, and
        /// then it closes.
        /// </summary>
        public override MvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    if (CurrentTask != null)
                    {
                        if (!CurrentTask.NavigatedFromList)
                        {
                            Messenger.Publish(new HideBottomPanelRequestMessage(this));
                            await Task.Delay(250);
                            return;
                        }
                        else
                        {
                            Messenger.Publish(new ReopenTaskListMessage(this));
                            CurrentTask.NavigatedFromList = false;
                        }    
                    }
                    
                    base.CloseCommand.Execute();
                });
            }
        }

        public bool DataLoadingInProgress
        {
            get => _dataLoadingInProgress;
            set => SetProperty(ref _dataLoadingInProgress, value);
        }

        public bool DataLoadingFailed
        {
            get => _dataLoadingFailed;
            set => SetProperty(ref _dataLoadingFailed, value);
        }

        public ICommand TitleClickedCommand =>
            new MvxExceptionGuardedCommand<object>(item =>
            {
                ItemClick(item, true);
            });

        protected abstract TaskCommandsTitle CreateHeader(TTaskModelLight taskModelLight);

        /// <summary>
        /// Footer is created in Prepare, so this must not run before Prepare. When finishing
        /// becomes possible, the view is asked to scroll to the footer.
        /// </summary>
        public void NotifyCanFinishChanged()
        {
            Footer.CanFinish = CanFinishTask;

            if (CanFinishTask)
            {
                ScrollToFooterRequested?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// GetTaskCommandsResponse removes a source once its request returns, so the sources left
        /// here belong to requests still in flight and are cancelled before disposal.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            if (CancellationTokenSources == null)
            {
                return;
            }

            foreach (var cancellationTokenSource in CancellationTokenSources)
            {
                cancellationTokenSource?.Cancel();
                cancellationTokenSource?.Dispose();
            }

            CancellationTokenSources.Clear();
        }

        /// <summary>
        /// The order matters: the task is stored, the header, footer and go-to row are built, and
        /// only then does the load start. Both ParseLastCommand and CreateCommandsCollection need
        /// Footer and Header to exist.
        /// </summary>
        public override void Prepare(TTaskModelLight parameter)
        {
            CurrentTask = parameter;
            ViewModelPrepared = true;

            // Resets the service's counter for this task id before loading.
            CommandsService.ClearCounter(CurrentTask.Id);

            if (CurrentTask.SelectedLocation == null)
            {
                // Without a chosen location, the task's location closest to the current position
                // is used. ReloadTaskCommands and GetTaskCommandsResponse later read
                // SelectedLocation.Id.
                CurrentTask.SelectedLocation = CurrentTask.ClosestLocation(CurrentLocation);
            }

            Header = CreateHeader(parameter);
            Header.CurrentTask = parameter;
            Header.TrainingNeededId = parameter.TrainingNeededId;

            Footer = new TaskCommandFooter(CurrentTask, _currerntFullUserPath, item =>
            {
                var commandIndex = CommandsCollection.IndexOf(item);
                CommandsCollection[commandIndex] = item;
            })
            {
                CanFinish = CanFinishTask,
                FooterText = UserInterface.TaskInfo_IsTaskFinished
            };
            
            // A delegate rather than a copied value, so the go-to row always reads the task's
            // current state.
            _taskCommandGoTo.CTaskState = GetTaskState;
            _taskCommandGoTo.CurrentTask = CurrentTask;
            // In Execution or CorrectionPassedToAgent with a started location, the address comes
            // from the geolocation whose Id matches, or null if none matches. In every other case
            // it is the selected location's address, falling back to the location closest to the
            // most recent position.
            _taskCommandGoTo.SelectedAddress = CurrentTask.TaskState == TaskState.Execution || CurrentTask.TaskState == TaskState.CorrectionPassedToAgent
                ? CurrentTask.StartedLocationId.HasValue ? CurrentTask.Geolocation.FirstOrDefault(g => g.Id == CurrentTask.StartedLocationId.Value)?.Address : CurrentTask.SelectedLocation?.Address ?? CurrentTask.ClosestLocation(LocationService.MostRecentLocation)?.Address
                : CurrentTask.SelectedLocation?.Address ?? CurrentTask.ClosestLocation(LocationService.MostRecentLocation)?.Address;
            _taskCommandGoTo.Title = UserInterface.CommandGoto_DefaultTitle;
            _taskCommandGoTo.Description = UserInterface.CommandGoto_DefaultDescription1 + ", " + UserInterface.CommandGoto_DefaultDescription2;

            base.Prepare(parameter);

            // ReloadTaskCommands is async void, so it returns at its first await. The gate below
            // may therefore open before the commands have arrived.
            ReloadTaskCommands();
            _resumeSource.SetResult(true);
        }

        /// <summary>
        /// Waits for Prepare through _resumeSource. If the footer reports the task finished, the
        /// error is logged and the view closes after a short delay. Otherwise it uploads each
        /// duplicate that is completed but neither uploaded nor uploading, one at a time with a
        /// pause before each.
        /// </summary>
        public override async void Resumed()
        {
            base.Resumed();

            await _resumeSource.Task;

            if (Footer.FinishedAlready)
            {
                Crashes.TrackError(new Exception("finished already"));
                
                await Task.Delay(500);
                await Close();
            } 
            else
            {
                var completedUploadingUnCheckingTaskCommands = CommandsCollection
                    .OfType<TaskCommandDuplicate>()
                    .Where(d => d.IsCompleted && !d.IsUploaded && !d.IsUploading)
                    .ToList();

                foreach (var completedDuplicateCommand in completedUploadingUnCheckingTaskCommands)
                {
                    await Task.Delay(500);
                    await completedDuplicateCommand.UploadResult();
                }
            }
            
            NotifyCanFinishChanged();
        }

        /// <summary>
        /// Runs the load, then ordering, grouping, duplicate matching and collection layout. On
        /// failure it stops after setting the loading flags.
        /// </summary>
        public async void ReloadTaskCommands()
        {
            InvokeOnMainThread(async () =>
            {
                DataLoadingInProgress = true;
                DataLoadingFailed = false;
            });

            // The service call uses ConfigureAwait(false), so the code after it may run off the UI
            // thread. That is why the flag changes are posted to the main thread.
            var response = await GetTaskCommandsResponse();

            // ItemSource is replaced whenever Results is non-null, even when the response is not
            // marked successful. A null Results keeps the previous commands.
            if (response?.Results != null)
            {
                var preparedCommands = PrepareCommands(response.Results);
                ItemSource.Clear();
                ItemSource.AddRange(preparedCommands);
            }

            InvokeOnMainThread(() =>
            {
                DataLoadingInProgress = false;
                // A null response, an unsuccessful response, or null or empty results all count as
                // a failure.
                DataLoadingFailed = response == null || !response.IsSuccess || response.Results == null || !response.Results.Any();
            });

            if (DataLoadingFailed)
            {
                return;
            }

            // The location where the task was started takes precedence over the selected one.
            var locationId = CurrentTask.StartedLocationId ?? CurrentTask.SelectedLocation.Id;

            SetLocationIdForCommands(locationId);
            CreateCurrentPath();
            CheckDuplicatesAsUploaded();
            CreateCommandsCollection();

            RaisePropertyChanged(() => TasksCompletedPercentage);
            RaisePropertyChanged(() => TasksCompletedTitle);

            NotifyCanFinishChanged();

            OnLoaded?.Invoke();
        }

        public void SetLocationIdForCommands(int locationId)
        {
            foreach (var command in ItemSource)
            {
                command.LocationId = locationId;
            }
        }

        /// <summary>
        /// Rebuilds the path and collection and returns a task that completes when
        /// CreateCommandsCollection finishes its layout.
        /// </summary>
        public Task UpdatePath()
        {
            _updateSource = new TaskCompletionSource<bool>();
            
            CreateCurrentPath();
            CreateCommandsCollection();

            return _updateSource.Task;
        }

        /// <summary>
        /// When CommandsCollection is non-empty and has as many entries as the new path, the method
        /// returns before the rebuild and before completing _updateSource.
        /// </summary>
        public void CreateCommandsCollection()
        {
            if (CommandsCollection.Count == _newPath.Count && CommandsCollection.Count > 0)
            {
                for (var i = 0; i < CommandsCollection.Count; i++)
                {
                    if (CommandsCollection[i].CommandId == _newPath[i].CommandId)
                    {
                        continue;
                    }

                    break;
                }

                return;
            }

            CommandsCollection.Clear();
            // The fixed layout places the header at 0, the go-to row at 1, the path from index 2,
            // and the footer last.
            CommandsCollection.Add(Header);
            CommandsCollection.Add(_taskCommandGoTo);
            CommandsCollection.AddRange(CurrentPath);
            CommandsCollection.Add(Footer);

            // Writes each path item back at its position, raising a Replace change for it. The
            // first item not found ends the method, which also skips the auto-expansion and
            // _updateSource below.
            foreach (var item in _newPath.ToList())
            {
                var position = CommandsCollection.GetPosition(item);

                if (position == -1)
                {
                    return;
                }

                CommandsCollection[position] = item;
            }

            // During execution, the distance to the target is checked and the first unfinished
            // row, ignoring the go-to row and agent title rows, is expanded.
            if (CurrentTask.TaskState == TaskState.Execution)
            {
                _taskCommandGoTo.VerifyDistance(CurrentLocation, false);

                var firstNotCompletedCommand = CommandsCollection
                    .Where(c => !(c is TaskCommandGoTo) && !(c is TaskCommandAgentTitle) && !(c is TaskCommandAgentWorkerTitle))
                    .FirstOrDefault(cmd => !cmd.BaseModel.IsCompleted);

                if (firstNotCompletedCommand != null)
                {
                    // forceExpand makes SelectItem expand this row instead of toggling it, so a
                    // rebuild never collapses it by accident.
                    SelectItem(firstNotCompletedCommand, false, true);
                }
            }

            if (_updateSource != null)
            {
                _updateSource.TrySetResult(true);
            }
        }

        /// <summary>
        /// Builds the ordered path by starting at the command marked IsFirst and following
        /// NextCommandId until no command matches. Without a first command, both path lists keep
        /// their previous content.
        /// </summary>
        public void CreateCurrentPath()
        {
            var firstCommand = ItemSource.FirstOrDefault(x => x.IsFirst);
            
            if (firstCommand == null)
            {
                return;
            }

            _newPath.Clear();
            _currerntFullUserPath.Clear();

            // check first command to execute after returned by agent
            if (CurrentTask.TaskState == TaskState.CorrectionPassedToAgent)
            {
                // Only the first command that needs correcting gets IsFirstCommandToExecuteByAgent
                // set to true; the flag then drops to false for the rest.
                var firstToExecute = true;

                do
                {
                    // A command joins the shown path only if it is marked for correction or
                    // carries an operator rejection. The full path receives every command.
                    if (firstCommand.IsCommandToCorrect || firstCommand.OperatorReject != null)
                    {
                        firstCommand.IsFirstCommandToExecuteByAgent = firstToExecute;
                        firstToExecute = false;

                        _newPath.Add(firstCommand);
                    }

                    _currerntFullUserPath.Add(firstCommand);

                    firstCommand = ItemSource.FirstOrDefault(x => x.CommandId == firstCommand.NextCommandId);
                } while (firstCommand != null);
                
                // Group ids read from the current collection before it is rebuilt, so groups the
                // user expanded stay expanded after a reload.
                var userExpandedGroups = CommandsCollection.OfType<TaskCommandGroup>().Where(g => g.IsExpanded).Select(c => c.CommandId).ToList();
                
                // Both lists are converted separately. The footer's full path and the shown path
                // each get their own groups and duplicate pairing.
                ConvertGroups(_currerntFullUserPath, userExpandedGroups);
                ConvertDuplicates(_currerntFullUserPath, ItemSource);
                CheckGroupsAsUploaded(_currerntFullUserPath);
                
                ConvertGroups(_newPath, userExpandedGroups);
                ConvertDuplicates(_newPath, ItemSource);
                CheckGroupsAsUploaded(_newPath);
                
                CurrentPath.Clear();
                CurrentPath.AddRange(_newPath);

                return;
            }

            // Outside correction, every linked command is shown, and the full path ends up
            // identical to the shown path.
            do
            {
                _newPath.Add(firstCommand);

                firstCommand = ItemSource.FirstOrDefault(x => x.CommandId == firstCommand.NextCommandId);

            } while (firstCommand != null);

            var expandedGroups = CommandsCollection.OfType<TaskCommandGroup>().Where(g => g.IsExpanded).Select(c => c.CommandId).ToList();

            ConvertGroups(_newPath, expandedGroups);
            ConvertDuplicates(_newPath, ItemSource);
            CheckGroupsAsUploaded(_newPath);

            CurrentPath.Clear();
            CurrentPath.AddRange(_newPath);

            _currerntFullUserPath.AddRange(_newPath);
        }

        /// <summary>
        /// Sets the command's flag and then pushes it down by type. The checks are independent ifs,
        /// so a command matching several types gets every matching treatment.
        /// </summary>
        public void ShouldDisableInputForCommand(TaskCommand taskCommand, bool shouldDisable)
        {
            taskCommand.InputDisabled = shouldDisable;

            if (taskCommand is TaskCommandGroup taskCommandGroup)
            {
                ShouldDisableInputForCommandGroup(taskCommandGroup);
            }

            if (taskCommand is TaskCommandRate taskCommandRate)
            {
                ShouldDisableInputForCommandRate(taskCommandRate);
            }

            if (taskCommand is ITaskCommandOptions optionsCommand)
            {
                optionsCommand.ApplyInputStateToOptions();
            }

            if (taskCommand is TaskCommandSummary taskCommandSummary)
            {
                ShouldDisableInputForCommandSummary(taskCommandSummary);
            }
        }

        /// <summary>
        /// Works on a copy of CommandsCollection and refills the real collection from it at the
        /// end. The method is async void, so for a duplicate the refill happens only after
        /// navigation.
        /// </summary>
        public async void SelectItem(object item, bool tapped = false, bool forceExpand = false)
        {
            var cmdListTemp = CommandsCollection.ToList();

            // Soft input is switched off before any row changes.
            Messenger.Publish(new ChangeSoftInputStateMessage(this, false));
            
            if (item is TaskCommandFooter)
            {
                var currentlyExpanded = cmdListTemp.OfType<TaskCommand>().FirstOrDefault(x => x.IsExpanded);
                if (currentlyExpanded != null)
                {
                    var index = cmdListTemp.IndexOf(currentlyExpanded);
                    currentlyExpanded.IsExpanded = false;

                    cmdListTemp[index] = currentlyExpanded;
                    TaskItemCollapseStart?.Invoke(this, index);
                }
                
                TaskItemExpandStart?.Invoke(this, cmdListTemp.IndexOf(item as TaskCommandFooter));
            }
            
            if (!(item is TaskCommand clickedTaskCommand))
            {
                return;
            }

            for (var i = 0; i < cmdListTemp.Count; i++)
            {
                if (!(cmdListTemp[i] is TaskCommand taskCommand))
                {
                    continue;
                }

                // Rows are matched by CommandId, not by reference.
                if (taskCommand.CommandId == clickedTaskCommand.CommandId)
                {
                    // A collapsed row that is still uploading cannot be opened.
                    if (taskCommand.IsExpanded || !taskCommand.IsUploading)
                    {
                        // navigate to duplicate here
                        if (taskCommand is TaskCommandDuplicate duplicate)
                        {
                            // The duplicate is marked expanded and checked for input before the
                            // task state and progress values are copied onto it for the next
                            // screen. Navigation errors are only logged.
                            duplicate.IsExpanded = true;
                            Messenger.Publish(new InputCheckRequestMessage(this, duplicate));
                            await Task.Delay(500);

                            duplicate.TaskState = CurrentTask.TaskState;
                            duplicate.TasksCompletedTitle = TasksCompletedTitle;
                            duplicate.TasksCompletedPercentage = TasksCompletedPercentage;

                            try
                            {
                                await this.NavigateTo<CommandDuplicateViewModel, TaskCommandDuplicate>(duplicate);
                            }
                            catch (Exception ex)
                            {
                                Crashes.TrackError(ex);
                            }
                        }
                        else
                        {
                            if (tapped)
                            {
                                // Returns from SelectItem entirely, so the copy is not written
                                // back to CommandsCollection.
                                return;
                            }
                            
                            if (forceExpand)
                            {
                                taskCommand.IsExpanded = true;
                            }
                            else
                            {
                                // Without forceExpand, a tap toggles the row.
                                taskCommand.IsExpanded = !taskCommand.IsExpanded;   
                            }
                            
                            cmdListTemp[i] = taskCommand;
                            
                            // Expanding asks for an input check. Collapsing can make finishing
                            // possible, so the finish state is recomputed.
                            if (taskCommand.IsExpanded)
                            {
                                Messenger.Publish(new InputCheckRequestMessage(this, taskCommand));
                            }
                            else
                            {
                                NotifyCanFinishChanged();
                            }

                            if (taskCommand.IsExpanded)
                            {
                                TaskItemExpandStart?.Invoke(this, i);
                            }
                            else
                            {
                                TaskItemCollapseStart?.Invoke(this, i);
                            }
                        }       
                    }
                }
				else
                {
                    // Every other expanded command is collapsed, with focus cleared first.
                    if (taskCommand.IsExpanded)
                    {
                        Messenger.Publish(new ClearFocusMessage(this));
                        
                        taskCommand.IsExpanded = false;
                        cmdListTemp[i] = taskCommand;

                        NotifyCanFinishChanged();

                        TaskItemCollapseStart?.Invoke(this, i);
                    }
                }
            }

            CommandsCollection.Clear();
            CommandsCollection.AddRange(cmdListTemp);
        }

        /// <summary>
        /// Each row is told the screen paused before the base class runs.
        /// </summary>
        public override void Paused()
        {
            foreach (var commandsCollectionItem in CommandsCollection)
            {
                commandsCollectionItem.OnParentViewModelPaused();    
            }
            
            base.Paused();
        }

        /// <summary>
        /// Each row is told it is being removed before the base close runs.
        /// </summary>
        public override Task<bool> Close()
        {
            foreach (var commandsCollectionItem in CommandsCollection)
            {
                commandsCollectionItem.OnCommandRemovedFromCommandsList();    
            }
            
            return base.Close();
        }

        private void ItemClick(object item, bool force = false)
        {
            if (ShouldCommandBeExecutedInSequence(item))
            {
                return;
            }

            var order = item as TaskCommand;

            // A non-forced click on an expanded ReadText or WatchVideo row becomes a tap, which
            // leaves the row unchanged. TitleClickedCommand passes force, so title clicks toggle
            // those rows too.
            var tapped = !force && order.IsExpanded && (order.OptionType == OptionType.ReadText || order.OptionType == OptionType.WatchVideo);

            SelectItem(item, tapped);
        }

        private bool ShouldCommandBeExecutedInSequence(object item) => false;

        /// <summary>
        /// Returns null when the request is cancelled or throws. Any other exception is logged and
        /// the view is closed.
        /// </summary>
        private async Task<Networking.Models.Responses.Response<List<TaskCommand>>> GetTaskCommandsResponse()
        {
            Networking.Models.Responses.Response<List<TaskCommand>> response = null;

            try
            {
                var taskCancellationSource = new CancellationTokenSource();
                // Registered so Dispose can cancel the request. It is removed only after a normal
                // return.
                CancellationTokenSources.Add(taskCancellationSource);

                response = await CommandsService.GetAgentTaskCommands(CurrentTask.Id, CurrentTask.SelectedLocation.Id, CurrentLocation, taskCancellationSource.Token).ConfigureAwait(false);
                CancellationTokenSources.Remove(taskCancellationSource);

                foreach (var command in response?.Results ?? Enumerable.Empty<TaskCommand>())
                {
                    // A weak reference, so a command does not keep the task alive.
                    command.ContainingTask = new WeakReference<TaskModelLight>(CurrentTask);
                }
            }
            catch (TaskCanceledException)
            {
                // No-op - ignore
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                
                await Close();
            }

            return response;
        }

        private TaskState GetTaskState()
        {
            return CurrentTask.TaskState;
        }

        /// <summary>
        /// Footer-type commands are not kept. They only configure Footer through ParseLastCommand,
        /// and every other command is initialized and kept in the original order.
        /// </summary>
        private List<TaskCommand> PrepareCommands(List<TaskCommand> commands)
        {
            var result = new List<TaskCommand>();

            foreach (var command in commands)
            {
                if (command.OptionType == OptionType.Footer)
                {
                    ParseLastCommand(command);
                }
                else
                {
                    command.CommandsInitialized();

                    result.Add(command);
                }
            }

            return result;
        }

        private void ParseLastCommand(TaskCommand lastCommand)
        {
            // Only a TaskCommandLast with a non-standard end screen changes the footer. The title
            // and description then replace the default texts set in Prepare.
            if (lastCommand is TaskCommandLast lastCmd && (!lastCmd.IsStandardEndScreen && Footer != null))
            {
                Footer.IsStandardEndScreen = false;
                Footer.FooterTitleText = lastCmd.Title;
                Footer.FooterText = lastCmd.Description;
            }
        }

        /// <summary>
        /// A duplicate counts as uploaded when its source command is uploaded. The source is found
        /// by DuplicatedCommandId, or else as the command whose first next-relation points at the
        /// duplicate. The flag is only ever set, never cleared.
        /// </summary>
        private void CheckDuplicatesAsUploaded()
        {
            foreach (var duplicate in ItemSource.OfType<TaskCommandDuplicate>())
            {
                var duplicatedCommand = ItemSource.FirstOrDefault(c => c.CommandId == duplicate.DuplicatedCommandId) ??
                                        ItemSource.FirstOrDefault(c => c.NextCommandRelation.FirstOrDefault()?.NextCommandId == duplicate.CommandId);

                if (duplicatedCommand != null)
                {
                    duplicate.IsUploaded = duplicate.IsUploaded || duplicatedCommand.IsUploaded;
                }
            }
        }

        private void ShouldDisableInputForCommandRate(TaskCommandRate taskCommandRate)
        {
            foreach (var option in taskCommandRate.Options)
            {
                option.InputDisabled = taskCommandRate.InputDisabled;
            }
        }

        /// <summary>
        /// A summary row has no options to disable. Instead its completion check is run.
        /// </summary>
        private void ShouldDisableInputForCommandSummary(TaskCommandSummary taskCommandSummary)
        {
            taskCommandSummary.CheckCompleteCommand.Execute(null);
        }

        /// <summary>
        /// The group's flag is copied to every subtask. Rate subtasks pass it to their options;
        /// other option subtasks apply it themselves, but a subtask that is a rate does not also
        /// get the options treatment.
        /// </summary>
        private void ShouldDisableInputForCommandGroup(TaskCommandGroup taskCommandGroup)
        {
            foreach (var groupCommand in taskCommandGroup.SubtasksCollection)
            {
                groupCommand.InputDisabled = taskCommandGroup.InputDisabled;

                if (groupCommand is TaskCommandRate taskCommandRate)
                {
                    ShouldDisableInputForCommandRate(taskCommandRate);
                }
                else if (groupCommand is ITaskCommandOptions optionsCommand)
                {
                    optionsCommand.ApplyInputStateToOptions();
                }
            }
        }

        private void CommandsCollectionOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            NotifyCanFinishChanged();
            RaisePropertyChanged(() => TasksCompletedTitle);
            RaisePropertyChanged(() => TasksCompletedPercentage);

            // Publishes the same numbers shown in TasksCompletedTitle, for listeners keyed by the
            // task id.
            Messenger.Publish(new CompletedCountChangeRequestMessage(this, CurrentTask.Id, TasksCompletedOrUploaded, TasksTotal));
        }

        /// <summary>
        /// Folds every command with a GroupId into a group command and removes it from the list. It
        /// iterates a snapshot because it inserts and removes items. For example, [A, B(group 7),
        /// C(group 7)] first becomes [A, G7, B, C] when G7 is created, and ends as [A, G7] with B
        /// and C as subtasks.
        /// </summary>
        private static void ConvertGroups(IList<TaskCommand> presentationCommands, List<int> expandedGroupsIds)
        {
            foreach (var baseCommand in presentationCommands.OfType<TaskCommand>().ToList())
            {
                if (baseCommand is TaskCommandGroup)
                {
                    continue;
                }

                if (!baseCommand.GroupId.HasValue || presentationCommands.OfType<TaskCommandGroup>().Any(g => g.SubtasksCollection.Contains(baseCommand)))
                {
                    continue;
                }

                // Grouped duplicates are not folded in. They are linked to the preceding entry
                // instead, unless a link already exists.
                if (baseCommand is TaskCommandDuplicate duplicate)
                {
                    if (duplicate.DuplicatedCommandId.HasValue || duplicate.DuplicatedCommandGroupId.HasValue)
                    {
                        continue;
                    }
                    var itemIndex = presentationCommands.IndexOf(duplicate) - 1;

                    // An index of 0 or less skips the link, so a duplicate at position 0 or 1 is
                    // never linked. A duplicate at 3 links to the entry at 2.
                    if (itemIndex <= 0)
                    {
                        continue;
                    }

                    var previous = presentationCommands[itemIndex];

                    if (previous == null)
                    {
                        continue;
                    }

                    previous.DuplicateCommandId = duplicate.CommandId;

                    // When the preceding entry is grouped, the duplicate points at that group id;
                    // otherwise it points at the command id.
                    if (previous.GroupId.HasValue)
                    {
                        duplicate.DuplicatedCommandGroupId = previous.GroupId;
                    }
                    else
                    {
                        duplicate.DuplicatedCommandId = previous.CommandId;
                    }

                    continue;
                }

                var groupCommand = presentationCommands.OfType<TaskCommandGroup>().FirstOrDefault(g => g.CommandId == baseCommand.GroupId);

                // A missing group is created, marked IsOldGroup, and inserted at the command's
                // position. It is expanded only if its id was expanded before the rebuild.
                if (groupCommand == null)
                {
                    var groupCommandId = baseCommand.GroupId.Value;
                    var isExpanded = expandedGroupsIds.Contains(groupCommandId);

                    groupCommand = new TaskCommandGroup
                    {
                        CommandId = groupCommandId,
                        IsExpanded = isExpanded,
                        IsOldGroup = true
                    };

                    presentationCommands.Insert(presentationCommands.IndexOf(baseCommand), groupCommand);
                }

                baseCommand.IsGroupCommand = true;
                groupCommand.SubtasksCollection.Add(baseCommand);
                // The aggregate flags are recomputed after each added subtask, so the last pass
                // reflects all of them. LocationId comes from the first subtask.
                groupCommand.IsUploaded = groupCommand.SubtasksCollection.All(s => s.IsUploaded);
                groupCommand.IsUploading = groupCommand.SubtasksCollection.Any(s => s.IsUploading);
                groupCommand.IsCompleted = groupCommand.SubtasksCollection.All(s => s.IsCompleted);
                var command = groupCommand.SubtasksCollection.FirstOrDefault();

                if (command != null)
                {
                    groupCommand.LocationId = command.LocationId;
                }

                presentationCommands.Remove(baseCommand);
            }
        }

        /// <summary>
        /// Finds the command or group each duplicate copies; if none matches, it takes the entry
        /// just before the duplicate. Missing titles and descriptions are filled from that
        /// template, which is then removed from the list, so it is shown only through the
        /// duplicate.
        /// </summary>
        private static void ConvertDuplicates(IList<TaskCommand> presentationCommands, IList<TaskCommand> itemSource)
        {
            foreach (var duplicate in presentationCommands.OfType<TaskCommandDuplicate>().ToList())
            {
                var duplicatedId = duplicate.DuplicatedCommandId ?? duplicate.DuplicatedCommandGroupId;

                var duplicatedCommand = presentationCommands.OfType<TaskCommand>().FirstOrDefault(c => c.CommandId == duplicatedId);
                
                if (duplicatedCommand == null)
                {
                    var prev = presentationCommands.IndexOf(duplicate) - 1;

                    if (prev >= 0)
                    {
                        var previous = presentationCommands[prev];

                        if (previous != null)
                        {
                            var duplicatedCmd = previous;
                            duplicatedCommand = duplicatedCmd;
                        }
                    }
                }

                if (duplicatedCommand != null)
                {
                    if (duplicate.Title == null)
                    {
                        duplicate.Title = duplicatedCommand.Title;
                    }

                    if (duplicate.Description == null)
                    {
                        duplicate.Description = duplicatedCommand.Description;
                    }

                    duplicatedCommand.DuplicatedItemName = duplicate.DuplicatedItemName;
                }

                // Every loaded command that is not itself a duplicate is given to the duplicate,
                // not only the commands on this path.
                duplicate.ItemsSource = itemSource.Where(c => !(c is TaskCommandDuplicate)).ToList();
                duplicate.DuplicateItemTemplate = duplicatedCommand;

                presentationCommands.Remove(duplicatedCommand);
            }
        }

        private static void CheckGroupsAsUploaded(IList<TaskCommand> presentationCommands)
        {
            foreach (var group in presentationCommands.OfType<TaskCommandGroup>().ToList())
            {
                // && binds tighter than ||, so a group counts as uploaded with a non-empty Answer,
                // or with at least one subtask and all subtasks uploaded. This overrides the value
                // set in ConvertGroups, where an empty group would count as uploaded.
                group.IsUploaded = !string.IsNullOrEmpty(group.Answer) || group.SubtasksCollection.Any() && group.SubtasksCollection.All(s => s.IsUploaded);
            }
        }
    }
}
