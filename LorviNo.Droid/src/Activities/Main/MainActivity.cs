/*
 * Main map screen: it hosts a Google map fragment, a task bottom sheet and a locations bottom
 * sheet, and keeps them in step with MainViewModel. OnCreateView builds the helpers in a fixed
 * order. SetupMap supplies _map to MainActivityMapFrameHelper, SetupBottomSheet supplies Behavior
 * to BottomSheetStateChanger, and that changer's show and hide methods are then handed to the view
 * model. Message observers and back-press commands are yielded with the activity's own ones ahead
 * of the base class's. OnResume and OnPause attach and detach view-model events through the static
 * MainActivityEventRegistrator. ClearBackStack closes fragments through their view models until a
 * persistent fragment remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Com.Lilarcor.Cheeseknife;
using Google.Android.Material.BottomSheet;
using MvvmCross;
using MvvmCross.Binding.Bindings;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Location;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Activities.Base.BackPressCommands;
using LorviNo.Droid.Common;
using LorviNo.Droid.Common.Extensions;
using LorviNo.Droid.Common.Imaging;
using LorviNo.Droid.Common.Utilities;
using LorviNo.Droid.Fragments;
using LorviNo.Droid.Fragments.Chat;
using LorviNo.Droid.Fragments.Menu;
using LorviNo.Droid.Fragments.Sidebar;
using LorviNo.Droid.Fragments.Tasks;
using LorviNo.Droid.Messenging.Observers;
using LorviNo.Droid.Messenging.Observers.Main;
using LorviNo.Droid.Services;
using LorviNo.Droid.Services.Map;
using LorviNo.Droid.Views;

namespace LorviNo.Droid.Activities.Main
{
    /// <summary>
    /// Listing orientation, screen-size, layout and keyboard changes here keeps the activity, its
    /// map fragment and its bottom sheets alive across those changes instead of recreating them.
    /// </summary>
    [Activity(
        Label = "Mapa",
        Theme = "@style/LorviNoThemeCoronaMain",
        ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.ScreenLayout | ConfigChanges.KeyboardHidden,
        WindowSoftInputMode = SoftInput.AdjustPan,
        HardwareAccelerated = true,
        NoHistory = false
    )]
    public class MainActivity : BaseApplicationMvxActivity<MainViewModel, string>
    {
        #region View objects

        /// <summary>
        /// These view fields are filled by the Cheeseknife InjectView attribute from the matching
        /// layout ids.
        /// </summary>
        [InjectView(Resource.Id.mainRelative)]
        public RelativeLayout MainRelative { get; private set; }

        [InjectView(Resource.Id.bottomSheet)]
        private FrameLayout _bottomSheet;

        [InjectView(Resource.Id.locationBottomSheet)]
        private FrameLayout _bottomSheetLocations;

        [InjectView(Resource.Id.root)]
        private CoordinatorLayout _root;

        #endregion

        /// <summary>
        /// One callback instance is shared by Behavior and by the state changer, so both observe
        /// the same sheet transitions.
        /// </summary>
        private MainBottomSheetCallback _bottomSheetCallback;
        public BottomSheetBehavior Behavior { get; private set; }
        public BottomSheetBehavior LocationBehavior { get; private set; }

        /// <summary>
        /// Created in OnCreateView, so ClearBackStack and OnResume depend on OnCreateView having
        /// run first.
        /// </summary>
        private BottomSheetStateChanger _bottomSheetStateChanger;

        private IEnhancedGps _enhancedGps;

        private MainActivityMapFrameHelper _mainActivityMapFrameHelper;

        private GeolocationNotificationServiceInvoker _geolocationNotificationServiceInvoker;

        /// <summary>
        /// Built on the first enumeration of GetBackPressedCommands and reused afterwards, so its
        /// double-press exit timer survives repeated enumerations.
        /// </summary>
        private MainActivityBackPressedCommand _mainActivityBackPressedCommand;

        public LinearSmoothScroller SmoothScroller { get; set; }

        private SupportMapFragment _map;

        public override int LayoutId => Resource.Layout.MainActivity;

        public override int LayoutRootId => Resource.Id.root;

        public override bool ToolbarVisible => false;

        /// <summary>
        /// With the map visible, the sheet is only made hideable. Without the map, the sheet
        /// becomes a full screen: peek height equals the display height, it fills the coordinator,
        /// it cannot be hidden and it is expanded. For example, on a 1920-pixel-tall display the
        /// peek height is 1920, so even the collapsed sheet covers the whole screen.
        /// </summary>
        public void ChangeBottomSheetState()
        {
            if (LorviNoSettings.IsMapVisible)
            {
                Behavior.Hideable = true;
                Behavior.Hideable = true;
            }
            else
            {
                Behavior.PeekHeight = Resources.DisplayMetrics.HeightPixels;
                // The behavior lives inside CoordinatorLayout.LayoutParams, so the new params must
                // carry Behavior again, or replacing them would detach the sheet's behavior.
                var layoutParams = new CoordinatorLayout.LayoutParams(CoordinatorLayout.LayoutParams.MatchParent,
                    CoordinatorLayout.LayoutParams.MatchParent)
                {
                    Behavior = Behavior
                };

                _bottomSheet.LayoutParameters = layoutParams;

                Behavior.Hideable = false;
                Behavior.State = BottomSheetBehavior.StateExpanded;
            }
        }


        /// <summary>
        /// Builds the blur source from a screenshot of the root layout. When a map snapshot exists,
        /// it is passed first and the screenshot is layered on it, so the blurred background
        /// includes the map image. The base ShowBlur runs only after the bitmaps are prepared.
        /// </summary>
        public override void ShowBlur()
        {
            var screenshot = _root.TakeScreenShot();
            // Alpha 85 out of 255 gives a black overlay of roughly one-third opacity.
            BlurringView.OverlayColor = new Android.Graphics.Color(0, 0, 0, 85);
            //combine bitmaps (Note: first bitmap has to be larger than second and should be without transparency) - transparent
            //bitmaps cannot be handled in bitmap processor
            if (_mainActivityMapFrameHelper.LatestMapSnapshot != null)
            {
                BlurringView.CombineBitmapsForBlur(screenshot.Width, screenshot.Height,
                    new BitmapToBlur(_mainActivityMapFrameHelper.LatestMapSnapshot),
                    new BitmapToBlur(screenshot, true));
            }
            else
            {
                BlurringView.CombineBitmapsForBlur(screenshot.Width, screenshot.Height,
                    new BitmapToBlur(screenshot, true));
            }

            base.ShowBlur();
        }


        /// <summary>
        /// Pops fragments by awaiting each top fragment's view-model Close, then hides the bottom
        /// panel without a completion action. It stops at an IPersistentFragment, at a view model
        /// that is not an INavigatingObject, at an empty back stack, or on any exception. Being
        /// async void, callers cannot await it or observe when it finishes.
        /// </summary>
        public async void ClearBackStack()
        {
            if (SupportFragmentManager.BackStackEntryCount <= 0)
            {
                return;
            }

            while (true)
            {

                try
                {
                    // Last throws on an empty fragment list; that exception, like the
                    // NotMvxFragmentException below, is caught and logged, and ends the loop.
                    var fragment = SupportFragmentManager.Fragments.Last();
                    var mvvmFragment = fragment as MvxFragment;

                    if (mvvmFragment == null)
                    {
                        throw new NotMvxFragmentException($"Fragment: {fragment.GetType()} is not MvxFragment and so back stack can't be cleared");
                    }


                    if (mvvmFragment is IPersistentFragment)
                    {
                        break;
                    }

                    if (mvvmFragment.ViewModel is INavigatingObject navigationObject)
                    {
                        await navigationObject.Close();
                        await Task.Delay(50);
                        _bottomSheetStateChanger.HideBottomPanel(null);
                    }
                    else
                    {
                        break;
                    }

                    // The loop ends once the back stack is empty.
                    if (SupportFragmentManager.BackStackEntryCount <= 0)
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    break;
                }
            }
        }

        /// <summary>
        /// Order matters: SetupMap must assign _map before the frame helper is built, and
        /// SetupBottomSheet must assign Behavior before BottomSheetStateChanger receives it.
        /// </summary>
        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);
            var snapHelper = new LinearSnapHelper();
            SetupMap();
            SmoothScroller =
                new LinearSmoothScroller(ApplicationContext);

            _mainActivityMapFrameHelper = new MainActivityMapFrameHelper(_map, ViewModel.GoogleMapHandler);

            _bottomSheetCallback = new MainBottomSheetCallback(this, _mainActivityMapFrameHelper);

            SetupBottomSheet();

            _geolocationNotificationServiceInvoker = new GeolocationNotificationServiceInvoker(this);

            _bottomSheetStateChanger = new BottomSheetStateChanger(this, _bottomSheet, _bottomSheetCallback, Behavior, _mainActivityMapFrameHelper);

            // From here on, the view model's HideBottomPanel and ShowBottomPanel delegates drive
            // this activity's bottom sheet; MainActivityBackPressedCommand calls HideBottomPanel
            // through the view model.
            ViewModel.HideBottomPanel = _bottomSheetStateChanger.HideBottomPanel;

            ViewModel.ShowBottomPanel = _bottomSheetStateChanger.ShowBottomPanel;

            this.SetKeyboardVisibilityListener(KeyboardShown, KeyboardHidden);

            AppCompatDelegate.CompatVectorFromResourcesEnabled = true;

            _enhancedGps = Mvx.IoCProvider.Resolve<IEnhancedGps>();

            // When the GPS layer needs a system settings dialog, the object it passes is cast to
            // ResolvableApiException and resolved on the main thread. The result returns through
            // OnActivityResult under DroidEnhancedGps.RequestCode. Any other object type is
            // ignored.
            _enhancedGps.SetSystemRequestAction((obj) =>
            {
                var resolvable = obj as Android.Gms.Common.Apis.ResolvableApiException;


                Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() => { resolvable?.StartResolutionForResult(this, DroidEnhancedGps.RequestCode); });
            });
        }

        /// <summary>
        /// Activity-specific observers come first; the base class's observers follow them in the
        /// same sequence.
        /// </summary>
        protected override IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            yield return new ClearToTaskInfoRequestObserver(this);

            yield return new GuideViewMessageObserver(this);

            yield return new BackStackClearMessageObserver(this);

            yield return new OrientationChangeRequestObserver(this);

            yield return new ChangeSoftInputStateObserver(this);

            yield return new MainActivityMapStateChangeObserver(this);

            // Geolocation fetch messages are forwarded unchanged to the notification invoker
            // created in OnCreateView.
            yield return new InvokeActionMessageObserver<GeolocationFetchMessage>((msg) =>
            {
                _geolocationNotificationServiceInvoker.MessageReceiver(msg);
            });

            foreach (var observer in base.GetMessageObservers()) yield return observer;
        }

        /// <summary>
        /// Commands are yielded in this order: guide view, blur, main-screen logic, then the
        /// generic back-stack handler, followed by the base class's commands.
        /// </summary>
        protected override IEnumerable<IBackPressedCommand> GetBackPressedCommands()
        {
            yield return new GuideViewBackPressedCommand(this);
            yield return new HideBlurBackPressedCommand(this);
            yield return _mainActivityBackPressedCommand ??= new MainActivityBackPressedCommand(this, FragmentsBackPressedCommands);
            yield return new MainBackStackHandlerCommand(SupportFragmentManager);

            foreach (var command in base.GetBackPressedCommands()) yield return command;
        }

        /// <summary>
        /// Starts location updates if the service exists, switches to a light status bar and
        /// attaches view-model events. After a 2-second wait it corrects the map offset and then
        /// requests a fresh map snapshot, so later blurs have a current map image. The method is
        /// async void, so the delayed part can run after other lifecycle calls.
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();

            ServicesLocation.LocationService?.Start();

            ScreenHelper.ChangeStatusBarColor(StatusBarState.Light);
            MainActivityEventRegistrator.Register(this);

            await Task.Delay(2000);
            await _bottomSheetStateChanger.EnsureMapOffsetFixed();
            _mainActivityMapFrameHelper.GetMapSnapshot();
        }

        protected override void OnPause()
        {
            // Events are detached before the base pause logic runs, so a paused activity stops
            // receiving blur, task-selection and map-click events.
            MainActivityEventRegistrator.Deregister(this);
            base.OnPause();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (requestCode == DroidEnhancedGps.RequestCode)
            {
                // Reports true only for Result.Ok; any other result code, including cancel,
                // reports false.
                _enhancedGps.SetResult((int) resultCode == (int) Result.Ok);
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnDestroy()
        {
            // Resets the base blur flag so a later activity instance initializes blur again.
            IsBlurInitialized = false;

            // Deregister ignores this call if another MainActivity has already registered, so
            // destroying an old instance cannot detach the new one's events.
            MainActivityEventRegistrator.Deregister(this);

            base.OnDestroy();
        }

        private void SetupMap()
        {
            _map = SupportFragmentManager.FindFragmentById(Resource.Id.mapFragment) as SupportMapFragment;

            MapViewBuilder.MakeMap(_map, ViewModel.GoogleMapHandler);
        }

        private void SetupBottomSheet()
        {
            Behavior = BottomSheetBehavior.From(_bottomSheet);
            Behavior?.SetBottomSheetCallback(_bottomSheetCallback);


            LocationBehavior = BottomSheetBehavior.From(_bottomSheetLocations);
            LocationBehavior.Hideable = true;
            LocationBehavior?.SetBottomSheetCallback(new MainBottomLocationSheetCallback());

            // Runs after Behavior is assigned, because ChangeBottomSheetState changes Behavior's
            // properties.
            ChangeBottomSheetState();
        }

        private void KeyboardHidden()
        {
            // The hidden message uses the constructor without the flag, while the shown message
            // passes true.
            ServicesLocation.Messenger.Publish(new KeyboardVisibilityChangedMessage(this));
        }

        private void KeyboardShown()
        {
            ServicesLocation.Messenger.Publish(new KeyboardVisibilityChangedMessage(this, true));
        }
    }

    /// <summary>
    /// Thrown by ClearBackStack when the top fragment is not an MvxFragment, and caught there to
    /// end the loop.
    /// </summary>
    public class NotMvxFragmentException : Exception
    {
        public NotMvxFragmentException(string s) : base(s)
        {
        }
    }
}
