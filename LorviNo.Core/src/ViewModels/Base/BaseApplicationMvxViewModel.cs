/*
 * Base view model shared by the app's screens. The constructor builds a message-observer
 * controller on the shared messenger and takes the navigation and utilities services from the IoC
 * container. Derived screens then add their own observers and use this class for navigation,
 * location and close handling. Location events are turned into a CurrentLocation change
 * notification on the main thread, followed by the OnLocationUpdated hook. Close and CloseCommand
 * are virtual so screens can change how they leave.
 */
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LorviNo.Core.Commands;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Commands.Main;
using LorviNo.Core.Configuration;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Messenging.Observers.Main;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Jobs;
using LorviNo.Core.ViewModels.Chat;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.ViewModels.Base {
    /// <summary>
    /// Common screen base: message observers, background jobs and location updates are started on
    /// Resumed and stopped on Paused, and the two calls must stay paired.
    /// </summary>
    public abstract class BaseApplicationMvxViewModel<TInitParams> : MvxViewModel<TInitParams>, INavigatingObject where TInitParams : class {
        public const int DefaultBottomPanelHideDuration = 250;

        public readonly MvxMessageObserversController MessageObservers;
        protected readonly IMvxNavigationService NavigationService;
        protected readonly JobsController JobsController = new JobsController();

        public BaseApplicationMvxViewModel() {
            // The controller exists before any derived constructor body runs, so subclasses can
            // add observers to it in their own constructors.
            MessageObservers = new MvxMessageObserversController(ServicesLocation.Messenger);
            NavigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            UtilitiesService = Mvx.IoCProvider.Resolve<IUtilitiesService>();
            MessageObservers.AddObservers(new SidebarRequestedMessageObserver(this));
        }

        public IUtilitiesService UtilitiesService { get; }

        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(null, null);

        /// <summary>
        /// Each read of a command property builds a new command, so two reads return two separate
        /// instances.
        /// </summary>
        public virtual ICommand MenuCommand => new MenuCommandBuilder(this).BuildCommand();

        public virtual MvxCommand CloseCommand => new MvxExceptionGuardedCommand(Close);

        public virtual ICommand CallCommand => new CallSupportCommandBuilder().BuildCommand();

        /// <summary>
        /// Opens the chat entry screen; its string parameter is passed empty.
        /// </summary>
        public virtual ICommand ChatCommand => new MvxExceptionGuardedCommand(() => NavigationService.Navigate<ChatEmptyViewModel, string>(string.Empty));

        public MvxCommand HideKeyboardCommand => new MvxExceptionGuardedCommand(() => {
            UtilitiesService.HideKeyboard();
        });
        public HideBottomPanel HideBottomPanel { get; set; }
        public ShowBottomPanel ShowBottomPanel { get; set; }

        /// <summary>
        /// Null when no location service is registered, because of the null-conditional access.
        /// </summary>
        public Geolocation CurrentLocation => ServicesLocation.LocationService?.MostRecentLocation;

        public bool IsWorker => LorviNoSettings.IsWorker;

        public string AppVersionString => $"{UserInterface.ApplicationTitle} v{UtilitiesService.GetAppVersion()}";

        /// <summary>
        /// The stored integer is cast to the enum without checking, so a value with no matching
        /// member still produces a Language value.
        /// </summary>
        public Language SelectedLanguage => (Language)LorviNoSettings.Language;

        public virtual void Resumed() {
            MessageObservers?.StartObserving();
            JobsController?.Start();

            // Subscribed on every resume; a Resumed without a matching Paused would subscribe the
            // handler twice.
            ServicesLocation.LocationService.LocationUpdated += LocationUpdated;
        }

        public virtual bool IsTaskInfoViewModel => false;

        protected void LocationUpdated(Geolocation obj) {
            // Location events may arrive off the UI thread, so change notification is dispatched
            // to the main thread.
            Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>().ExecuteOnMainThreadAsync(() => {
                // Notifies the binding before calling the hook, so an override already sees the
                // refreshed CurrentLocation.
                RaisePropertyChanged(() => CurrentLocation);
                OnLocationUpdated();
            }, true);
        }

        /// <summary>
        /// Hook for subclasses; it runs inside the main-thread dispatch above.
        /// </summary>
        public virtual void OnLocationUpdated() { }

        public virtual void Paused() {
            MessageObservers.StopObserving();
            JobsController.Stop();
            // Removing the same method group drops one of the subscriptions that Resumed added.
            ServicesLocation.LocationService.LocationUpdated -= LocationUpdated;
        }

        public virtual void Load() { }

        /// <summary>
        /// Both overloads pass straight through to the navigation service resolved in the
        /// constructor and return its task.
        /// </summary>
        public Task NavigateTo<TViewModel>() where TViewModel : IMvxViewModel {
            return NavigationService.Navigate<TViewModel>();
        }

        public Task NavigateTo<TViewModel, TInitializationParam>(TInitializationParam param)
            where TViewModel : IMvxViewModel<TInitializationParam> where TInitializationParam : class {
            return NavigationService.Navigate<TViewModel, TInitializationParam>(param);
        }

        /// <summary>
        /// Returns false without closing for the email login screen when no start screen exists,
        /// and for the agent worker list while the map is hidden.
        /// </summary>
        public virtual async Task<bool> Close() {
            // These type checks name concrete derived screens, so the blocking rules live here
            // rather than in overrides.
            if (this is LoginUsingEmailViewModel && !InstanceConfig.Current.StartScreenEnabled) {
                return false;
            }

            if (this is AgentWorkerListViewModel && !LorviNoSettings.IsMapVisible) {
                return false;
            }

            // In every other case the result comes from the navigation service's own close.
            return await NavigationService.Close(this);
        }

        public virtual void Dispose() {
            MessageObservers.Dispose();
            // Paused also stops the jobs, so a screen that was paused before being disposed gets a
            // second Stop call.
            JobsController.Stop();
        }

        /// <summary>
        /// Does nothing here; derived screens override it to read their navigation parameter and
        /// still call base.
        /// </summary>
        public override void Prepare(TInitParams parameter) { }
    }
}
