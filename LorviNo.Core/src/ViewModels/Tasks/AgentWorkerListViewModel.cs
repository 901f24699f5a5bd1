/*
 * Drives the agent's task list screen. On resume it restores the list-or-map choice from settings,
 * asks for the bottom panel, clears the list on the main thread and, two seconds later, publishes
 * a reload request through the messenger. The observers registered in the constructor each receive
 * this instance, so they can change its state when their messages arrive. RefreshCommand repeats
 * the reload, but a non-forced call within 60 seconds of the last full refresh only re-lays out
 * the existing groups. Choosing the map saves the choice and publishes a switch message, and the
 * chat flag is mirrored into MainViewModel.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Commands.Main;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Configuration;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Helpers;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.CommandCenter;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers;
using LorviNo.Core.Messenging.Observers.Main;
using LorviNo.Core.Messenging.Observers.TaskInfo;
using LorviNo.Core.Models.Menu;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Corona;
using LorviNo.Core.ViewModels.Main;
using Xamarin.Essentials;

namespace LorviNo.Core.ViewModels.Tasks
{
    /// <summary>
    /// Task list screen for agents, shown either as grouped list or map. The choice persists in
    /// LorviNoSettings.IsMapVisible, and task loading is driven by messages handled by the
    /// observers registered below.
    /// </summary>
    public class AgentWorkerListViewModel : BaseApplicationMvxViewModel<string>
    {
        #region Members

        /// <summary>
        /// Set only around the restore in Resumed, so that copying the saved value into
        /// IsMapVisible neither writes the setting back nor publishes a SwitchViewMessage.
        /// </summary>
        private bool _doNotNotify;
        /// <summary>
        /// Time of the last full refresh. It stays null until the first one, so the first
        /// non-forced refresh always does a full reload.
        /// </summary>
        private DateTime? _lastRefresh;
        private bool _hasVacation;
        private bool _hasNoTasks;
        /// <summary>
        /// Starts true, so the screen shows the loading state from the moment it is created.
        /// </summary>
        private bool _dataLoadingInProgress = true;
        private bool _hasNewChatMessage;

        /// <summary>
        /// Used only by SetProperty for change notification; the IsMapVisible getter reads the
        /// setting instead of this field.
        /// </summary>
        private bool _isMapVisible;

        private string _mainHeader;

        private bool _notificationOptionsVisible;

        /// <summary>
        /// The last observer maps a ShowMapMessage onto MapCommand, which does nothing while the
        /// map is already shown.
        /// </summary>
        public AgentWorkerListViewModel()
        {
            ItemsSource = new MvxObservableCollection<AgentTaskGroup>();
            MessageObservers.AddObservers(new AgentWorkerListTaskStateChangeObserver(this));
            MessageObservers.AddObservers(new AgentWorkerListTaskPercentageChangeObserver(this));
            MessageObservers.AddObservers(new AgentWorkerListTrainingCompletedObserver(this));
            MessageObservers.AddObservers(new AgentWorkerTasksChangedObserver(this));
            MessageObservers.AddObservers(new AgentWorkerTasksReloadRequestObserver(this));
            MessageObservers.AddObservers(new NewChatMessageAgentWorkerListObserver(this));
            MessageObservers.AddObservers(new ChatMessageReadAgentWorkerListObserver(this));
            MessageObservers.AddObservers(new InvokeActionMessageObserver<ShowMapMessage>(msg => MapCommand.Execute(null)));
        }

        #endregion

        #region Bindable Properties

        public bool ShowDebugInfo => AppInfo.PackageName.Contains("dev") || AppInfo.PackageName.Contains("lorvino");
        public string VersionString => AppInfo.VersionString;
        public MvxObservableCollection<AgentTaskGroup> ItemsSource { get; }


        /// <summary>
        /// Expression-bodied commands like this one build a new instance each time the property is
        /// read.
        /// </summary>
        public ICommand ListItemSelectedCommand => new ListItemSelectedCommandBuilder(this).BuildCommand();

        public bool HasVacation
        {
            get => _hasVacation;
            set => SetProperty(ref _hasVacation, value);
        }

        public bool NotificationOptionsVisible
        {
            get => _notificationOptionsVisible;
            set => SetProperty(ref _notificationOptionsVisible, value);
        }

        public bool BottomButtonsVisible => true;

        public string VacationSubtitle => UserInterface.Vacation_Subtitle;

        public bool HasNoTasks
        {
            get => _hasNoTasks;
            set => SetProperty(ref _hasNoTasks, value);
        }

        #endregion

        #region Bindable Commands

        /// <summary>
        /// The current NotificationOptionsVisible value travels to the options screen as its
        /// navigation parameter.
        /// </summary>
        public virtual ICommand MoreCommand => new MvxExceptionGuardedCommand(() => { NavigateTo<CoronaMoreOptionsViewModel, CoronaMoreOptionsNavigationParams>(new CoronaMoreOptionsNavigationParams(NotificationOptionsVisible)); });

        /// <summary>
        /// The base close runs only after the hide request has been published and a 250 ms pause
        /// has passed.
        /// </summary>
        public override MvxCommand CloseCommand => new MvxCommand(async () =>
        {
            ServicesLocation.Messenger.Publish<HideBottomPanelRequestMessage>(new HideBottomPanelRequestMessage(this));
            await Task.Delay(250);
            base.CloseCommand.Execute();
        });

        /// <summary>
        /// Because this is async void, the base caller cannot await it, and the steps after each
        /// await run later than Resumed returns.
        /// </summary>
        public override async void Resumed()
        {
            base.Resumed();

            // Without the _doNotNotify guard, restoring a saved map choice would store it again
            // and publish another SwitchViewMessage.
            _doNotNotify = true;
            IsMapVisible = LorviNoSettings.IsMapVisible;
            _doNotNotify = false;

            ServicesLocation.Messenger.Publish<ShowBottomPanelRequestMessage>(new ShowBottomPanelRequestMessage(this));

            // ItemsSource is bound to the view, so it is cleared, and the loading flags are reset,
            // on the main thread.
            await InvokeOnMainThreadAsync(() =>
            {
                ItemsSource.Clear();
                DataLoadingInProgress = true;
                HasNoTasks = false;
            });

            // The reload request goes out two seconds after the list was cleared.
            await Task.Delay(2000);
            ServicesLocation.Messenger.Publish<TasksCollectionReloadRequestMessage>(new TasksCollectionReloadRequestMessage(this));

            // Assigning true here also publishes AnimateChatIconMessage, because the
            // HasNewChatMessage setter does that on every true value.
            HasNewChatMessage = MainViewModel.HasNewMessage;
        }

        public override void Paused()
        {
            base.Paused();
        }

        public override Task<bool> Close()
        {
            return base.Close();
        }

        /// <summary>
        /// A forced value of true skips the throttle. Example: a non-forced call 30 s after the
        /// last full refresh waits 2 s, expands only the first group, checks the location
        /// permission and returns without reloading. At 60 s or later, or when forced, it stamps
        /// the time, clears the list and publishes a reload request.
        /// </summary>
        public ICommand RefreshCommand => new MvxExceptionGuardedCommand<bool>(async forced =>
        {
            DataLoadingInProgress = true;
            HasNoTasks = false;

            if (!forced && _lastRefresh.HasValue)
            {
                if ((DateTime.Now - _lastRefresh.Value).TotalSeconds < 60)
                {
                    await Task.Delay(2000);
                    // An empty list switches the screen to its no-tasks state.
                    HasNoTasks = !ItemsSource.Any();

                    if (ItemsSource.Any())
                    {
                        // All groups are collapsed first, so that afterwards only the first group
                        // is left expanded.
                        foreach (var g in ItemsSource)
                        {
                            g.IsExpanded = false;
                        }

                        var first = ItemsSource.FirstOrDefault();
                        if (first != null)
                        {
                            first.IsExpanded = true;
                        }
                    }
                    
                    // The permission check happens only on this throttled path; if location is not
                    // granted, an info sidebar is shown.
                    var permissionStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>();
                    if (permissionStatus != PermissionStatus.Granted)
                    {
                        ShowSidebarMvxMessage.Publish(this,
                            UserInterface.Corona_NoGPS_Title,
                            UserInterface.Corona_LocationPermissions,
                            SidebarType.Info,
                            6000);
                    }
                    
                    DataLoadingInProgress = false;
                    return;
                }
            }

            // The stamp is set before the reload request is published, so another non-forced call
            // within 60 s takes the throttled path even while this reload is still running.
            _lastRefresh = DateTime.Now;

            HasNoTasks = false;
            ItemsSource.Clear();
            ServicesLocation.Messenger.Publish(new TasksCollectionReloadRequestMessage(this));
        });

        /// <summary>
        /// The OK button forces a refresh. The cancel button opens an email draft whose subject
        /// ends with the current time in short general format.
        /// </summary>
        public ICommand NoTaskCommand => new MvxExceptionGuardedCommand(async () =>
        {
            var confirmation = new ConfirmConfig()
            {
                Message = UserInterface.AgentList_ReportProblemDialog,
                OkText = UserInterface.TaskList_Error_Refresh,
                CancelText = UserInterface.AgentList_ClickHere
            };

            // Task not available - ask for refreshing
            if (await UserDialogs.Instance.ConfirmAsync(confirmation))
            {
                // Passing true bypasses the 60-second throttle.
                RefreshCommand.Execute(true);
            }
            // Task not visible - send email
            else
            {
                await Email.ComposeAsync("Zgłoszenie problemów z widocznością zadań " + $"{DateTime.Now:g}", string.Empty, "support@helpdesk.example");
            }
        });

        #endregion

        #region Custom Bindable Properties

        /// <summary>
        /// Unlike SetProperty, this raises PropertyChanged on every set, even when the value does
        /// not change.
        /// </summary>
        public bool DataLoadingInProgress
        {
            get => _dataLoadingInProgress;
            set
            {
                _dataLoadingInProgress = value;
                RaisePropertyChanged(nameof(DataLoadingInProgress));
            }
        }

        /// <summary>
        /// Only the field update goes through SetProperty, so every assignment writes
        /// MainViewModel.HasNewMessage, and every true value republishes the animation message even
        /// when it is unchanged.
        /// </summary>
        public bool HasNewChatMessage
        {
            get => _hasNewChatMessage;
            set
            {
                SetProperty(ref _hasNewChatMessage, value);
                MainViewModel.HasNewMessage = value;

                if (value)
                {
                    ServicesLocation.Messenger.Publish(new AnimateChatIconMessage(this));
                }
            }
        }

        /// <summary>
        /// Only a true value set outside the Resumed restore is saved and announced with a
        /// SwitchViewMessage; a false value changes only the backing field.
        /// </summary>
        public bool IsMapVisible
        {
            get => LorviNoSettings.IsMapVisible;
            set
            {
                SetProperty(ref _isMapVisible, value);
                if (value && !_doNotNotify)
                {
                    LorviNoSettings.IsMapVisible = true;
                    ServicesLocation.Messenger.Publish(new SwitchViewMessage(this));
                }
            }
        }

        public bool IsMap => false;

        public string MainHeader
        {
            get => _mainHeader;
            set => SetProperty(ref _mainHeader, value);
        }

        #endregion

        #region Custom Bindable Commands

        public ICommand ListCommand => new MvxExceptionGuardedCommand(() =>
        {
            if (!IsMapVisible) { return; }
            IsMapVisible = false;
        });

        /// <summary>
        /// The early return keeps a repeated tap or ShowMapMessage from publishing another
        /// SwitchViewMessage.
        /// </summary>
        public ICommand MapCommand => new MvxExceptionGuardedCommand(() =>
        {
            if (IsMapVisible) { return; }
            IsMapVisible = true;
        });

        public ICommand MenuCommand => new MenuCommandBuilder(this).BuildCommand();

        public ICommand ChatCommand => new ChatCommandBuilder(this).BuildCommand();

        public ICommand FiltersCommand => new MvxExceptionGuardedCommand(async () => await NavigateTo<TasksFiltersViewModel>());

        #endregion
    }
}
