/*
 * Runs the main task screen. It fetches nearby tasks for the device location or the visible map
 * area and diffs them into ItemsSource, adding and removing the matching map markers along the
 * way. It also tracks the selected task and the countdown of its reservation. The constructor
 * wires map, sensor and messenger observers and registers periodic jobs. Prepare, ViewCreated,
 * Resumed and Paused then start location updates, register the push token and switch map
 * interaction on or off. GetItems allows only one request at a time, using TaskCancellationSource
 * as the in-flight marker; a second call while one is pending cancels it. Selecting a task either
 * opens its details after a short delay or only highlights it, depending on SkipOpen and
 * NavigatedFromAgentList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using DynamicData;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Commands.Main;
using LorviNo.Core.Commands.Profile;
using LorviNo.Core.Configuration;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Filters;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Messages.CommandCenter;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers;
using LorviNo.Core.Messenging.Observers.Main;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Trainings;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Core.PlatformSpecific.Sensor;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.Services.Jobs;
using LorviNo.Core.Services.Location;
using LorviNo.Core.Services.Push;
using static LorviNo.Core.Services.ServicesLocation;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.Services.Wifi;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Corona;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Core.ViewModels.Trainings;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses;
using Xamarin.Essentials;
using DeviceInfo = LorviNo.Networking.ApiInterfaces.DeviceInfo;
using ObservableExtensions = DynamicData.ObservableListEx;
using SourceListEditConvenienceEx = DynamicData.SourceListEditConvenienceEx;


namespace LorviNo.Core.ViewModels.Main
{
    /// <summary>
    /// The string type argument is the navigation parameter that Prepare receives. This class edits
    /// only ItemsSource and lets the change set from GetObservableChangeSet drive Items.
    /// </summary>
    public class MainViewModel : AbstractBaseListViewModel<string, TaskModelLight, TaskModelLight>
    {
        #region Fields / Events

        /// <summary>
        /// ZoomCameraOnSelf uses this zoom level. Framing a task together with the user uses 17.5
        /// instead.
        /// </summary>
        public const float DefaultZoom = 15f;
        /// <summary>
        /// Holds the sources that GetItems creates so that Dispose can cancel and dispose any
        /// request still out. GetItems removes its own source once the response arrives.
        /// </summary>
        private readonly List<CancellationTokenSource> _cancellationTokenSources;
        private readonly IGeolocationService _geolocationService;
        private readonly IPlatformInfo _platformInfo;
        private readonly IPushRegistratorService _pushRegistrator;
        private readonly IRestService _rest;
        private readonly ISensorManagerService _sensorManagerService;
        private readonly ITasksService _tasksService;
        /// <summary>
        /// Guards only the check-and-set of IsDataFetchInProgress in LoadMoreItems, so two
        /// concurrent calls cannot both start a fetch.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Set once by ProcessMap, so the automatic switch to the list view happens at most once
        /// per instance.
        /// </summary>
        private bool _alreadyInitializedList;

        private bool _bottomButtonsVisible;

        /// <summary>
        /// True only inside SetMapVisibility. While it is set, IsMapVisible changes neither save
        /// the setting nor publish SwitchViewMessage.
        /// </summary>
        private bool _doNotNotify;

        private FakeGpsDetectorJob _fakeGpsDetectorJob;

        private bool _hasNewChatMessage;

        private bool _isMapVisible;

        /// <summary>
        /// Backing field of SelfTrackingDisabled.
        /// </summary>
        private bool _locateButtonVisivility;

        private bool _notificationOptionsVisible;

        private bool _passwordChangeNeeded;

        private TaskModelLight _selectedAgentTask;

        private NewTasksObtainerJob _taskObtainer;

        private IObservable<IChangeSet<TaskModelLight>> _tasksChangeSet;

        /// <summary>
        /// Makes GetItems ask the task obtainer job for a required-version check once, after the
        /// first fetch response.
        /// </summary>
        private bool _versionChecked;

        /// <summary>
        /// Starts with an empty handler so the Invoke in GoogleMapHandlerOnLocationMarkerSelected
        /// needs no null check. The argument is the index in Items to scroll to.
        /// </summary>
        public event EventHandler<int> SmoothScroll = (o, e) => { };

        public EventHandler HideBlurRequested;

        /// <summary>
        /// When true, a change of SelectedAgentTask only highlights the task and does not open its
        /// details, unless the task came from the agent list. The setter resets it to false after
        /// each change.
        /// </summary>
        public bool SkipOpen;

        /// <summary>
        /// Non-null while a GetItems request is pending. It serves as the busy marker and lets a
        /// second call cancel the first.
        /// </summary>
        public CancellationTokenSource TaskCancellationSource;

        public EventHandler<TaskModelLight> TaskSelected;

        #endregion

        /// <summary>
        /// CreateRecursiveJobs runs before the observers are added. Each observer receives this
        /// instance and reacts to its message type by calling back into the public members here.
        /// </summary>
        public MainViewModel(IAuthenticationService authenticationService, ITasksService tasksService,
            IGoogleMapHandler googleMapHandler, ISensorManagerService sensorManagerService,
            IUserDialogs userDialogs, IRestService restService, IPlatformInfo platformInfo,
            IGeolocationService geolocationService, IPushRegistratorService pushRegistrator)
        {
            _sensorManagerService = sensorManagerService;
            _geolocationService = geolocationService;
            _pushRegistrator = pushRegistrator;
            GoogleMapHandler = googleMapHandler;
            _tasksService = tasksService;
            _platformInfo = platformInfo;
            _rest = restService;
            CreateRecursiveJobs(authenticationService, userDialogs);

            GoogleMapHandler.LocationMarkerSelected += GoogleMapHandlerOnLocationMarkerSelected;
            GoogleMapHandler.SelfTrackingDisabled += GoogleMapHandlerOnSelfTrackingDisabled;
            _sensorManagerService.OrientationChanged += SensorManagerServiceOnOrientationChanged;
            _cancellationTokenSources = new List<CancellationTokenSource>();
            // The comparer is bound to ItemsSource. Its EditDiff adds and removes through
            // AddMarker and RemoveMarker, so the list and the map markers change together.
            SourceComparer = new TasksEditDiffComparer<TaskModelLight>(ItemsSource);
            MessageObservers.AddObservers(new MainTaskStateChangeObserver(this));
            MessageObservers.AddObservers(new BottomPanelStateChangeRequestedObserver(this));
            MessageObservers.AddObservers(new AbandonPopupRequestedObserver(this));
            MessageObservers.AddObservers(new HideBlurRequestedObserver(this));
            MessageObservers.AddObservers(new TrainingDetailsRequestedObserver(this));
            MessageObservers.AddObservers(new MainViewTrainingCompletedObserver(this));
            MessageObservers.AddObservers(new SidebarRequestedMessageObserver(this));
            MessageObservers.AddObservers(new HideBottomPanelRequestMessageObserver(this));
            MessageObservers.AddObservers(new ShowBottomPanelRequestMessageObserver(this));
            MessageObservers.AddObservers(new NavigateToTaskDetailsRequestedObserver(this));
            MessageObservers.AddObservers(new BottomSheetHiddenMainObserver(this));
            MessageObservers.AddObservers(new MainViewTaskCommandCountChangeObserver(this));
            MessageObservers.AddObservers(new SideBarTappedObserver(this));
            MessageObservers.AddObservers(new TrainingStartedObserver(this));
            MessageObservers.AddObservers(new AgentTaskSelectedObserver(this));
            MessageObservers.AddObservers(new SwitchViewObserver(this));
            MessageObservers.AddObservers(new AgentNotVerifiedMessageObserver(this));
            // A reload request reruns LoadMoreItems, which returns at once if a fetch is already
            // in progress. A push token update re-registers the device.
            MessageObservers.AddObservers(new InvokeActionMessageObserver<TasksCollectionReloadRequestMessage>(
                async msg => await LoadMoreItems()));
            MessageObservers.AddObservers(new InvokeActionMessageObserver<PushTokenUpdated>(async msg => await RegisterToken()));
        }
        
        /// <summary>
        /// Turns true when the map handler raises SelfTrackingDisabled. Nothing in this class sets
        /// it back to false.
        /// </summary>
        public bool SelfTrackingDisabled
        {
            get => _locateButtonVisivility;
            set => SetProperty(ref _locateButtonVisivility, value);
        }

        /// <summary>
        /// Builds a new command on each read. It passes the current NotificationOptionsVisible,
        /// which the last successful GetItems response set.
        /// </summary>
        public virtual ICommand MoreCommand =>
            new MvxExceptionGuardedCommand(() =>
                NavigateTo<CoronaMoreOptionsViewModel, CoronaMoreOptionsNavigationParams>(
                    new CoronaMoreOptionsNavigationParams(NotificationOptionsVisible)));

        /// <summary>
        /// Copies the value into the static HasNewMessage so that Resumed, or a later instance, can
        /// restore it. The chat icon animation is published on every set to true, even when the
        /// value was already true, because the SetProperty result is not checked.
        /// </summary>
        public bool HasNewChatMessage
        {
            get => _hasNewChatMessage;
            set
            {
                SetProperty(ref _hasNewChatMessage, value);

                HasNewMessage = value;

                if (value) Messenger.Publish(new AnimateChatIconMessage(this));
            }
        }

        public static bool HasNewMessage { get; set; }

        public IGoogleMapHandler GoogleMapHandler { get; }

        /// <summary>
        /// Read from settings on every access and passed to GetFilteredTasks, so filter changes
        /// apply on the next fetch.
        /// </summary>
        public TasksFilters Filters => LorviNoSettings.Filters;


        /// <summary>
        /// Each command property builds a fresh command from its builder on every read.
        /// </summary>
        public override ICommand MenuCommand => new MenuCommandBuilder(this).BuildCommand();

        public ICommand MenuSettingsCommand => new MenuSettingsCommandBuilder(this).BuildCommand();

        public override ICommand ChatCommand => new ChatCommandBuilder(this).BuildCommand();

        public ICommand TaskItemSelectedCommand => new TaskItemSelectedCommandBuilder(this).BuildCommand();


        public ICommand MoveToMyLocationCommand => new MoveToMyLocationCommandBuilder(this).BuildCommand();

        public ICommand OpenProfileSettingsCommand => new OpenProfileSettingsCommandBuilder(this)
            .BuildCommand();

        /// <summary>
        /// With no selection this yields the TaskState whose underlying value is 0.
        /// </summary>
        public TaskState SelectedAgentTaskState => _selectedAgentTask?.TaskState ?? 0;

        public bool BottomButtonsVisible
        {
            get => _bottomButtonsVisible;
            set => SetProperty(ref _bottomButtonsVisible, value);
        }

        /// <summary>
        /// The getter reads the stored setting, not _isMapVisible. A request to show the map
        /// returns early while the stored setting is false; hiding it, or setting true while it is
        /// already true, goes through.
        /// </summary>
        public bool IsMapVisible
        {
            get => LorviNoSettings.IsMapVisible;
            set
            {
                if (LorviNoSettings.IsMapVisible == false && value == true) return;

                SetProperty(ref _isMapVisible, value);

                // Unless SetMapVisibility is in progress, the value is persisted and
                // SwitchViewMessage is published.
                if (_doNotNotify == false)
                {
                    LorviNoSettings.IsMapVisible = value;
                    Messenger.Publish(new SwitchViewMessage(this));
                }
            }
        }

        /// <summary>
        /// Skips a repeat of the same non-null task unless that task was NavigatedFromList. The
        /// remaining steps run only when SetProperty reports a change.
        /// </summary>
        public TaskModelLight SelectedAgentTask
        {
            get => _selectedAgentTask;
            set
            {
                if (_selectedAgentTask == value && _selectedAgentTask != null && !_selectedAgentTask.NavigatedFromList) return;

                if (SetProperty(ref _selectedAgentTask, value))
                {
                    GoogleMapHandler?.SelectTaskMarker(value);
                    RaiseSelectedTaskChanged();
                    // DelayedDetailsOpen tests SkipOpen before its first await, so resetting
                    // SkipOpen on the next line does not affect this call.
                    DelayedDetailsOpen(value);
                    SkipOpen = false;
                }
            }
        }

        /// <summary>
        /// The reservation date plus the time limit. If either is missing, or nothing is selected,
        /// the result is MinValue. Example: reserved at 10:00 with a 1:30 limit gives 11:30.
        /// </summary>
        public DateTimeOffset CurrentTaskEndTime =>
            (_selectedAgentTask?.ReservationDate + _selectedAgentTask?.TimeLimit) ?? DateTimeOffset.MinValue;

        public TimeSpan CurrentTaskTimeLimit => _selectedAgentTask?.TimeLimit ?? TimeSpan.Zero;

        /// <summary>
        /// Reads the clock on each access. Bound views therefore only see a new value after
        /// RaiseTimeChanged.
        /// </summary>
        public TimeSpan TaskLeftTime => CurrentTaskEndTime - DateTimeOffset.Now;

        /// <summary>
        /// Uses Hours rather than TotalHours, so whole days are dropped: 25 h 3 min 4 s left shows
        /// as "01:03:04". Zero or negative time shows "00:00:00".
        /// </summary>
        public string TimerLeftTimeText =>
            TaskLeftTime.TotalSeconds > 0
                ? $"{TaskLeftTime.Hours:00}:{TaskLeftTime.Minutes:00}:{TaskLeftTime.Seconds:00}"
                : "00:00:00";

        public int TimerCheckInterval => 90;

        /// <summary>
        /// Shown only to non-workers, for a task in the Taken state, while time remains. It reads
        /// _selectedAgentTask directly, so a selection must exist when this is evaluated.
        /// </summary>
        public bool IsTimerVisible => !LorviNoSettings.IsWorker
                                      && _selectedAgentTask.TaskState == TaskState.Taken
                                      && TaskLeftTime >= TimeSpan.Zero;

        /// <summary>
        /// The share of the time limit still left, truncated by the int cast. Example: 2700 s left
        /// of a 3600 s limit gives 75.
        /// </summary>
        public int TimerLeftPercentTime => TaskLeftTime.TotalSeconds > 0
            ? (int) (TaskLeftTime.TotalSeconds / CurrentTaskTimeLimit.TotalSeconds * 100)
            : 0;

        private TasksEditDiffComparer<TaskModelLight> SourceComparer { get; }

        public bool NotificationOptionsVisible
        {
            get => _notificationOptionsVisible;
            set => SetProperty(ref _notificationOptionsVisible, value);
        }

        public bool IsMap => true;


        /// <summary>
        /// Switches to the list only when the map is currently shown. Going through IsMapVisible
        /// persists the setting and publishes SwitchViewMessage.
        /// </summary>
        public ICommand ListCommand => new MvxExceptionGuardedCommand(() =>
        {
            if (IsMapVisible == false) return;
            IsMapVisible = false;
        });

        /// <summary>
        /// Assigns through IsMapVisible, whose setter returns early when the stored setting is
        /// false.
        /// </summary>
        public ICommand MapCommand => new MvxExceptionGuardedCommand(() =>
        {
            if (!IsMapVisible)
                IsMapVisible = true;
        });

        public bool PasswordChangeNeeded
        {
            get => _passwordChangeNeeded;
            set => SetProperty(ref _passwordChangeNeeded, value);
        }

        /// <summary>
        /// A call caused by scrolling sets SkipOpen, so the selection does not open details. The
        /// index must be valid for Items, and a null entry is ignored.
        /// </summary>
        public void SelectTaskAtIndex(int index, bool isScrolled = false)
        {
            SkipOpen = isScrolled;
            var taskLight = Items[index];
            if (taskLight == null) return;
            SelectedAgentTask = taskLight;
        }

        /// <summary>
        /// Highlights the task without the delayed open. The marker is selected here because
        /// SelectAgentTaskWithoutOpening does not touch the map.
        /// </summary>
        public void SelectTaskOn(int index)
        {
            var taskLight = Items[index];
            if (taskLight == null) return;

            SelectAgentTaskWithoutOpening(taskLight);
            GoogleMapHandler?.SelectTaskMarker(taskLight);
        }

        /// <summary>
        /// Lets the view sync the property without persisting it or publishing SwitchViewMessage.
        /// The early-return rule in the setter still applies.
        /// </summary>
        public void SetMapVisibility(bool visible)
        {
            _doNotNotify = true;
            IsMapVisible = visible;
            _doNotNotify = false;
        }

        /// <summary>
        /// Raises only the selection-derived properties. The clock-derived timer properties are
        /// raised by RaiseTimeChanged.
        /// </summary>
        public void RaiseSelectedTaskChanged()
        {
            RaisePropertyChanged(() => SelectedAgentTaskState);
            RaisePropertyChanged(() => CurrentTaskEndTime);
            RaisePropertyChanged(() => CurrentTaskTimeLimit);
        }

        /// <summary>
        /// Forces the time-derived properties to be re-read, since each one recomputes from the
        /// current time.
        /// </summary>
        public void RaiseTimeChanged()
        {
            RaisePropertyChanged(() => TimerLeftTimeText);
            RaisePropertyChanged(() => TimerLeftPercentTime);
            RaisePropertyChanged(() => IsTimerVisible);
        }

        bool _searchInThisAreaVisible;

        /// <summary>
        /// When InstanceConfig disables the map search button, every assignment is ignored, false
        /// included. Otherwise a change is raised even if the value is the same.
        /// </summary>
        public bool SearchInThisAreaVisible
        {
            get => _searchInThisAreaVisible;
            set
            {
                if (!InstanceConfig.Current.SearchButtonOnMap)
                    return;
                _searchInThisAreaVisible = value;
                RaisePropertyChanged(nameof(SearchInThisAreaVisible));
            }
        }

        bool _searchForTasksInRepo;

        /// <summary>
        /// GetItems sets this true while its request is out and false in its finally block.
        /// </summary>
        public bool SearchForTasksInRepo
        {
            get => _searchForTasksInRepo;
            set
            {
                _searchForTasksInRepo = value;
                RaisePropertyChanged(nameof(SearchForTasksInRepo));
            }
        }

        /// <summary>
        /// Searches around the visible map area instead of the device position. After the diff, a
        /// second pass removes any list item whose Id is missing from the result.
        /// </summary>
        public ICommand SearchInThisArea => new MvxCommand(async () =>
        {
            var loc = GoogleMapHandler?.GetCurrentVisibleGeolocation;

            var tasks = await GetItems(loc);

            SourceComparer.EditDiff(tasks, AddMarker, RemoveMarker);

            foreach (var task in ItemsSource.Items)
            {
                if (tasks.FirstOrDefault(t => t.Id == task.Id) == null)
                    RemoveMarker(task);
            }
        });

        /// <summary>
        /// oldCount is taken before fetching so that ParseData can tell when a non-empty list
        /// became empty.
        /// </summary>
        public override async Task LoadMoreItems()
        {
            // Check-and-set under the lock so that only one caller proceeds. The finally block
            // below clears the flag.
            lock (_lock)
            {
                if (IsDataFetchInProgress) return;
                IsDataFetchInProgress = true;
            }

            var oldCount = ItemsCount;
            try
            {
                var canSearch = await _geolocationService.WaitTillAnyLocationProvided();

                IsDataFetchInProgress = true;
                HasListLoadFailed = false;

                if (canSearch)
                {
                    // Refreshes the user's own marker before the task fetch.
                    OnLocationUpdated();

                    // The fetch and ParseData run on the main thread because ParseData edits
                    // ItemsSource and the map markers.
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        var result = (await GetItems()).ToList();
                        ParseData(result, oldCount);
                    });
                }
                else
                {
                    // With no location available, the method waits 2000 ms, then clears the list
                    // and publishes an empty task list so that listeners clear as well.
                    await Task.Delay(2000);

                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        ParseData(Enumerable.Empty<TaskModelLight>().ToList(), oldCount);

                        Messenger.Publish(
                            new AgentWorkerTasksChangedMessage(this, Enumerable.Empty<TaskModelLight>().ToList(),
                                false, false, null, true, false, true));
                    });
                }

                IsListLoaded = true;
            }
            catch (Exception e)
            {
                // The failure reason is shown for every exception. Only exceptions that are not
                // API-related are also passed to ExceptionGuard.
                ListloadingFailureReason = e.BuildListLoadFailureReason();
                HasListLoadFailed = true;
                if (e.IsApiRelatedException() == false)
                    ExceptionGuard.OnException(e);
            }
            finally
            {
                IsDataFetchInProgress = false;
            }
        }

        #region LifeCycle / override methods

        /// <summary>
        /// This is async void, so the caller does not wait for it. It starts location updates,
        /// picks the smooth sensor calculation and subscribes to azimuth changes, which Dispose
        /// removes. Tasks are loaded here only when map mode is the stored choice, and
        /// LoadMoreItems is not awaited.
        /// </summary>
        public override async void Prepare(string parameter)
        {
            LocationService?.Start();
            PasswordChangeNeeded = false;
            _sensorManagerService.CalculationMethod = CalculationMethod.Smooth;
            _sensorManagerService.AzimuthChanged += SensorManagerServiceOnAzimuthChanged;

            OnLocationUpdated();
            await RegisterToken();

            if (LorviNoSettings.IsMapVisible) LoadMoreItems();
        }

        /// <summary>
        /// The GPS and fake-GPS checks rerun on every resume. Map interaction and the search button
        /// follow the stored map setting, and the chat flag is restored from the static
        /// HasNewMessage.
        /// </summary>
        public override void Resumed()
        {
            base.Resumed();
            _fakeGpsDetectorJob.CheckIfGpsEnabled();
            _fakeGpsDetectorJob.CheckIfFakeGpsInstalled();
            GoogleMapHandler?.SetMapInteractionEnabled(LorviNoSettings.IsMapVisible);
            SearchInThisAreaVisible = LorviNoSettings.IsMapVisible;
            LocationService?.Start();
            BottomButtonsVisible = true;
            HasNewChatMessage = HasNewMessage;

            // Runs in the background. It skips everything when pushes are impossible. If the
            // server prefers push but pushes are disabled on the device, it opens the notification
            // settings instead of registering. Errors are reported to AppCenter and not rethrown.
            Task.Run(async () =>
            {
                if (!_pushRegistrator.PushesPossible)  return;

                try
                {
                    var isPushPreferred = await _rest.Execute<IPushApi, NotificationsPreferencesResponse>(api => api.GetNotificationsPreferences());
                    if (isPushPreferred.IsSuccess && isPushPreferred.Results.PushNotificationPreferred)
                    {
                        if(!await _pushRegistrator.PushesEnabled())
                        {
                            await NavigateTo<CoronaNotificationsSettingsViewModel, string>(string.Empty);
                            return;
                        }
                        
                        await RegisterToken();
                    }
                }
                catch (Exception ex)
                {
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                }
            });
        }

        /// <summary>
        /// Hides the bottom buttons before the base pause runs. Resumed shows them again.
        /// </summary>
        public override void Paused()
        {
            BottomButtonsVisible = false;
            base.Paused();
        }

        /// <summary>
        /// Clears the password reminder, after a delay for non-workers. It then applies the map
        /// setting and, when list mode is stored, ProcessMap opens the list view.
        /// </summary>
        public override void ViewCreated()
        {
            base.ViewCreated();
            HidePasswordChangeReminder();
            GoogleMapHandler?.SetMapInteractionEnabled(LorviNoSettings.IsMapVisible);
            SearchInThisAreaVisible = LorviNoSettings.IsMapVisible;
            ProcessMap();
        }

        /// <summary>
        /// The UI work is posted to the main thread and not awaited, so the method returns before
        /// the markers update. Position is updated before accuracy.
        /// </summary>
        public override async void OnLocationUpdated()
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await GoogleMapHandler.UpdateSelfPosition(CurrentLocation);
                await GoogleMapHandler.UpdateSelfAccuracy(CurrentLocation);
            });
        }

        /// <summary>
        /// Unsubscribes the azimuth handler added in Prepare, then cancels and disposes every
        /// request source still tracked before clearing the markers.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            GoogleMapHandler?.Reset();
            _sensorManagerService.AzimuthChanged -= SensorManagerServiceOnAzimuthChanged;
            _sensorManagerService.DisposeIfDisposable();

            foreach (var cancellationTokenSource in _cancellationTokenSources)
            {
                cancellationTokenSource.Cancel();
                cancellationTokenSource.Dispose();
            }

            _cancellationTokenSources.Clear();

            GoogleMapHandler?.ClearMarkers();
        }

        /// <summary>
        /// Goes through RemoveMarker for each item, so map markers go too and a removed selected
        /// task is deselected.
        /// </summary>
        public void ClearTasks()
        {
            foreach (var item in ItemsSource.Items)
            {
                RemoveMarker(item);
            }
        }

        /// <summary>
        /// A null task clears the selection. Otherwise the existing instance is matched by Id and
        /// by one of its geolocations having the message's selected location Id, so the message's
        /// SelectedLocation must be non-null. If nothing matches, nothing happens.
        /// </summary>
        public async Task NavigateToTaskInfoHandler(NavigateToTaskInfoMessage message)
        {
            if (message.TaskLight == null)
            {
                SelectedAgentTask = null;
                return;
            }
                
            var found = ItemsSource?.Items?.FirstOrDefault(t =>
                t.Id == message.TaskLight.Id && t.Geolocation.Any(g => g.Id == message.TaskLight.SelectedLocation.Id));
            if (found != null)
            {
                // The navigation flags and location are copied onto the instance already held, so
                // the list and the marker keep the same object.
                found.SelectedLocation = message.TaskLight.SelectedLocation;
                found.NavigatedFromList = message.TaskLight.NavigatedFromList;
                found.NavigatedFromAgentList = message.TaskLight.NavigatedFromAgentList;
                // Highlights without the setter's delayed open, then opens details directly.
                SelectAgentTaskWithoutOpening(found);
                await NavigateToTaskDetails(found);
            }
        }

        #endregion

        #region Abstract methods implementation

        /// <summary>
        /// Uses the device location. SearchInThisArea instead passes the visible map location.
        /// </summary>
        protected override Task<IEnumerable<TaskModelLight>> GetItems() => GetItems(CurrentLocation);

        /// <summary>
        /// Every added item gets a ShowDetailsCommand that opens its details. The removal handler
        /// does nothing. Both stages observe on the SynchronizationContext current when this method
        /// is called.
        /// </summary>
        protected override IObservable<IChangeSet<TaskModelLight>> GetObservableChangeSet()
        {
            _tasksChangeSet = ObservableExtensions.OnItemRemoved(
                ObservableExtensions.OnItemAdded(ItemsSource.Connect().ObserveOn(SynchronizationContext.Current),
                    light =>
                    {
                        light.ShowDetailsCommand =
                            new MvxCommand(async () => await NavigateToTaskDetails(light));
                    }).ObserveOn(SynchronizationContext.Current),
                light => { });

            return _tasksChangeSet;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Removes from the list and the map. Deselecting a removed selected task runs the
        /// SelectedAgentTask setter with null, where DelayedDetailsOpen returns at once.
        /// </summary>
        internal void RemoveMarker(TaskModelLight sourceItem)
        {
            SourceListEditConvenienceEx.Remove(ItemsSource, sourceItem);
            GoogleMapHandler?.RemoveMarker(sourceItem);
            if (SelectedAgentTask == sourceItem) SelectedAgentTask = null;
        }

        /// <summary>
        /// The marker is added before the list item.
        /// </summary>
        internal void AddMarker(TaskModelLight newItem)
        {
            GoogleMapHandler?.AddMarker(newItem);
            SourceListEditConvenienceEx.Add(ItemsSource, newItem);
        }

        /// <summary>
        /// Does nothing if a task is already selected or the list is empty. Tasks are ordered by
        /// the distance from CurrentLocation to each task's closest location. Any exception while
        /// ordering leaves closestTask null, and the camera then zooms on the user alone.
        /// </summary>
        internal void SelectAndZoomToClosestTask()
        {
            if (SelectedAgentTask != null) return;
            if (!Items.Any() || ItemsCount == 0) return;

            TaskModelLight closestTask = null;
            try
            {
                closestTask = Items?.OrderBy(t => t.ClosestLocation(CurrentLocation).DistanceTo(CurrentLocation))
                    .FirstOrDefault();
            }
            catch(Exception )
            {

            }

            if(closestTask == null)
            {
                ZoomCameraOnSelf();
                return;
            }

            Messenger.Publish(new ReScrollRecyclerMessage(this, closestTask));

            if (SelectedAgentTask != closestTask)
            {
                // SkipOpen makes this automatic selection only highlight the task without opening
                // details.
                SkipOpen = true;
                SelectedAgentTask = closestTask;
            }

            ZoomCameraOnSelfAndTask(SelectedAgentTask);
        }

        /// <summary>
        /// Periods are 60 s for fake-GPS detection, 90 s for new-task polling, 1 h for token
        /// refresh and 2 min for the Wi-Fi check. The first two jobs are kept in fields because
        /// Resumed and GetItems call them.
        /// </summary>
        private void CreateRecursiveJobs(IAuthenticationService authenticationService, IUserDialogs userDialogs)
        {
            _fakeGpsDetectorJob = new FakeGpsDetectorJob(UtilitiesService, userDialogs, this)
            {
                ExecutePeriod = TimeSpan.FromSeconds(60)
            };
            _taskObtainer = new NewTasksObtainerJob(UtilitiesService, userDialogs, this)
            {
                ExecutePeriod = TimeSpan.FromSeconds(90)
            };
            JobsController.Add(_taskObtainer);
            JobsController.Add(_fakeGpsDetectorJob);
            JobsController.Add(new RefreshTokenJob(authenticationService)
            {
                ExecutePeriod = TimeSpan.FromHours(1)
            });

            JobsController.Add(new CheckAvailableWifiNetworks(Mvx.IoCProvider.Resolve<IWifiService>())
            {
                ExecutePeriod = TimeSpan.FromMinutes(2)
            });
        }

        /// <summary>
        /// Relays sensor orientation to subscribers as a message.
        /// </summary>
        private void SensorManagerServiceOnOrientationChanged(object sender, Orientation orientation)
        {
            Messenger.Publish(new DeviceOrientationChangeRequestMessage(this, orientation));
        }

        private void GoogleMapHandlerOnSelfTrackingDisabled(object sender, EventArgs e)
        {
            SelfTrackingDisabled = true;
        }

        /// <summary>
        /// Ignores taps on the already selected task and on tasks not in Items. Otherwise it
        /// highlights the task without opening details and asks the list to scroll to its index.
        /// </summary>
        private void GoogleMapHandlerOnLocationMarkerSelected(object sender, TaskModelLight agentTaskLight)
        {
            if (agentTaskLight != _selectedAgentTask)
            {
                var scrollIndex = Items.IndexOf(agentTaskLight);
                if (scrollIndex == -1) return;

                SelectAgentTaskWithoutOpening(agentTaskLight);

                SmoothScroll.Invoke(this, scrollIndex);
            }
        }

        /// <summary>
        /// Skips the setter's side effects: no marker selection, no delayed open, and SkipOpen
        /// stays untouched. Re-selecting the same non-null task is ignored.
        /// </summary>
        private void SelectAgentTaskWithoutOpening(TaskModelLight taskModelLight)
        {
            if (_selectedAgentTask == taskModelLight && _selectedAgentTask != null) return;

            SetProperty(ref _selectedAgentTask, taskModelLight);
            RaiseSelectedTaskChanged();
        }

        /// <summary>
        /// This is async void. A task from the agent list always opens, while any other task is
        /// blocked by SkipOpen. Details open after a 200 ms wait.
        /// </summary>
        private async void DelayedDetailsOpen(TaskModelLight task)
        {
            if (task == null) return;
            if (task.NavigatedFromAgentList == false && SkipOpen) return;
            await Task.Delay(200);
            await NavigateToTaskDetails(task);
        }

        /// <summary>
        /// Returns early when the fetched list equals the current items in order. Otherwise it
        /// diffs, then removes items whose Id is missing from the fetched list.
        /// </summary>
        private void ParseData(List<TaskModelLight> items, int oldCount)
        {
            if (items.SequenceEqual(ItemsSource.Items))
               return;

            SourceComparer.EditDiff(items,
                AddMarker,
                RemoveMarker);
            
            foreach (var item in ItemsSource.Items)
            {
                if (items.FirstOrDefault(i => i.Id == item.Id) == null)
                    RemoveMarker(item);
            }
            
            // When ItemsSource holds several entries with one Id, the entries whose
            // SelectedLocation Id differs from the fetched item's are collected. Example: entries
            // for task 7 at locations A and B, with task 7 fetched at A, mark the B entry. Removal
            // happens after collection, so ItemsSource is not edited during these queries.
            List<TaskModelLight> duplets = new List<TaskModelLight>();
            foreach (var item in items)
            {
                var found = ItemsSource.Items.Where(i => i.Id == item.Id);
                if (found.Count() > 1)
                {
                    foreach(var f in found)
                    {
                        if (item.SelectedLocation.Id != f.SelectedLocation.Id)
                            duplets.Add(f);
                    }
                }
            }

            // Items is bound to ItemsSource and follows the removals above on the UI context; it is
            // read-only, so it is not edited here.

            foreach (var item in duplets)
            {
                // RemoveMarker already removes the item from ItemsSource. The Contains check
                // guards the second removal.
                RemoveMarker(item);
                if (ItemsSource.Items.Contains(item))
                    SourceListEditConvenienceEx.Remove(ItemsSource, item);
            }

            Messenger.Publish(new ReScrollRecyclerMessage(this));

            // Only a change from non-empty to empty clears the selection and recentres the camera
            // on the user.
            if (ItemsCount == 0 && oldCount != 0)
            {
                SelectedAgentTask = null;
                ZoomCameraOnSelf();
            }
        }

        /// <summary>
        /// Uses LocationService.MostRecentLocation, not CurrentLocation.
        /// </summary>
        private void ZoomCameraOnSelf()
        {
            GoogleMapHandler?.AnimateToGeolocation(LocationService.MostRecentLocation, DefaultZoom);
        }

        /// <summary>
        /// Tasks without geolocations are skipped. The camera frames the user and the task location
        /// closest to them at zoom 17.5.
        /// </summary>
        private void ZoomCameraOnSelfAndTask(TaskModelLight task)
        {
            if (task == null) return;
            if (task.Geolocation.Any() == false) return;

            var selfGeo = LocationService.MostRecentLocation;

            var geolocationList = new List<Geolocation>
                {task.ClosestLocation(selfGeo), selfGeo};

            GoogleMapHandler.AnimateToGeolocationList(geolocationList, 17.5f);
        }

        /// <summary>
        /// Only one request runs at a time. A call while one is pending cancels that request and
        /// returns the current items at once. Each request times out after 11000 ms.
        /// </summary>
        private async Task<IEnumerable<TaskModelLight>> GetItems(Geolocation geolocation, Action onErrorCallback = null)
        {
            if (TaskCancellationSource == null)
            {
                SearchForTasksInRepo = true;
                try
                {
                    TaskCancellationSource = new CancellationTokenSource();
                    _cancellationTokenSources.Add(TaskCancellationSource);
                    TaskCancellationSource.CancelAfter(11000);
                    var response = await _tasksService.GetFilteredTasks(geolocation, Filters, TaskCancellationSource.Token);
                    if (!_versionChecked)
                    {
                        _versionChecked = true;
                        _taskObtainer.VerifyAppRequiredVersion();
                    }
                    // Removed as soon as the response arrives, so Dispose only cancels requests
                    // still out.
                    _cancellationTokenSources.Remove(TaskCancellationSource);
                    // A successful response that arrives after cancellation is handled like a
                    // failure. An empty list with error flags is published and an empty result
                    // returned.
                    if (response.IsSuccess && !TaskCancellationSource.IsCancellationRequested)
                    {
                        NotificationOptionsVisible =
                            response.Results.NotificationChannel == NotificationChannel.Both
                            || response.Results.NotificationChannel == NotificationChannel.Push;
                        LorviNoSettings.NotificationChannelVisibility = response.Results
                            .NotificationChannelVisibility;

                        var list = new List<TaskModelLight>(response.Results.Tasks);

                        // The published list still includes emergency tasks. The returned list,
                        // which feeds ItemsSource and the markers, excludes them.
                        Messenger.Publish(new AgentWorkerTasksChangedMessage(this, list,
                            response.Results.UserHasVacation, response.Results.WithError,
                            response.Results.EndQuarantineDate, NotificationOptionsVisible, false,
                            false));
                        if (response.Results.HasNewChatMessage)
                        {
                            HasNewChatMessage = true;
                        }

                        return response.Results.Tasks.Where(t => t.TaskType != TaskType.Emergency).ToList();
                    }
                    else
                    {
                        Messenger.Publish(new AgentWorkerTasksChangedMessage(this,
                            Enumerable.Empty<TaskModelLight>().ToList(),
                            false, true, null, true, true));
                    }

                    TaskCancellationSource = null;

                    return Enumerable.Empty<TaskModelLight>();
                }
                catch (TaskCanceledException)
                {
                    // A cancellation surfacing as TaskCanceledException keeps the current items
                    // rather than clearing the list.
                    TaskCancellationSource = null;
                    return ItemsSource.Items;
                }
                finally
                {
                    TaskCancellationSource = null;
                    SearchForTasksInRepo = false;
                }
            }
            else
            {
                TaskCancellationSource?.Cancel();
            }

            return ItemsSource.Items;
        }

        /// <summary>
        /// Returns without a call when no PushId is stored. It sends the PushId with the platform
        /// vendor cast to int, and failures are reported to AppCenter instead of thrown.
        /// </summary>
        private async Task RegisterToken()
        {
            if (string.IsNullOrEmpty(LorviNoSettings.PushId)) return;
            try
            {
                await _rest.Execute<IPushApi>(api =>
                    api.RegisterDevice(new DeviceInfo
                    {
                        DeviceId = LorviNoSettings.PushId,
                        Vendor = (int) _platformInfo.Vendor
                    }));
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// When list mode is stored, this opens the worker list view once, 500 ms after the view is
        /// created.
        /// </summary>
        private async void ProcessMap()
        {
            if (LorviNoSettings.IsMapVisible || _alreadyInitializedList) return;
            _alreadyInitializedList = true;
            await Task.Delay(500);
            await NavigateTo<AgentWorkerListViewModel, string>(string.Empty);
        }

        /// <summary>
        /// Non-workers have the flag cleared after 7000 ms, workers at once.
        /// </summary>
        private async void HidePasswordChangeReminder()
        {
            if (!LorviNoSettings.IsWorker) await Task.Delay(7000);
            PasswordChangeNeeded = false;
        }

        /// <summary>
        /// Does nothing for null tasks or for Finishing and Abandoned states. A missing
        /// SelectedLocation is filled from the started or closest location. A training in progress
        /// with a training id opens the training screen; otherwise workers and agents open their
        /// own task info views.
        /// </summary>
        private async Task NavigateToTaskDetails(TaskModelLight taskLight)
        {
            if (taskLight == null) return;
            if (taskLight.TaskState == TaskState.Finishing || taskLight.TaskState == TaskState.Abandoned) return;
            if (taskLight.SelectedLocation == null)
            {
                taskLight.SelectedLocation = taskLight.StartedOrClosestLocation();
            }

            if ((taskLight.IsTrainingInProgress) && taskLight.TrainingNeededId.HasValue)
            {
                await NavigateTo<TrainingContentViewModel, TrainingData>(new TrainingData(true, taskLight.TrainingNeededId));
            }
            else
            {
                if (LorviNoSettings.IsWorker)
                {
                    await NavigateTo<AgentWorkerTaskInfoViewModel, TaskModelLight>(taskLight);
                }
                else
                {
                    var taskToNavigate = taskLight as AgentTaskLight;
                    await NavigateTo<AgentTaskInfoViewModel, AgentTaskLight>(taskToNavigate);

                }
            }

            // The bottom panel is shown unless a training is in progress. The map is then locked,
            // the search button hidden and the camera moved to the task marker.
            var visibility = !taskLight.IsTrainingInProgress;


            ShowBottomPanel?.Invoke(visibility);
            GoogleMapHandler?.SetMapInteractionEnabled(false);
            SearchInThisAreaVisible = false;
            await GoogleMapHandler?.GoToSelectedTaskMarker(taskLight);
        }

        #endregion

        /// <summary>
        /// Rotates the user's marker. The handler is attached in Prepare and removed in Dispose.
        /// </summary>
        private void SensorManagerServiceOnAzimuthChanged(object sender, float azimuth)
        {
            GoogleMapHandler.UpdateSelfRotation(azimuth);
        }
    }
}
