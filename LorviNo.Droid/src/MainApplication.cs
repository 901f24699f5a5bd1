/*
 * Application subclass that runs once per process, before any activity starts. It stores the
 * application context in a static property, initializes Xamarin.Essentials and version tracking,
 * and creates notification channels only when Google Play services report success. It registers
 * itself for activity lifecycle callbacks so that the CrossCurrentActivity plugin is updated
 * whenever an activity is created, started or resumed. Paused, stopped, destroyed and save-state
 * events are ignored.
 */
using System;

using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.OS;
using Android.Runtime;
using Plugin.CurrentActivity;
using LorviNo.Core.Configuration;
using Xamarin.Essentials;

namespace LorviNo.Droid
{
	[Application]
	public sealed class MainApplication : Application, Application.IActivityLifecycleCallbacks
	{
		public static Context AppContext { get; private set; }

		/// <summary>
		/// JNI constructor used by the Android runtime; AppContext is assigned here, so it is set
		/// before OnCreate runs.
		/// </summary>
		public MainApplication(IntPtr handle, JniHandleOwnership transer) : base(handle, transer)
		{
			AppContext = ApplicationContext;
		}

		public override void OnCreate()
		{
			base.OnCreate();

            // Registering before any activity is created ensures OnActivityCreated is received for
            // the first activity.
            RegisterActivityLifecycleCallbacks(this);

            // Essentials must be initialized before VersionTracking.Track, which is part of
            // Essentials.
            Platform.Init(this);
			VersionTracking.Track();

            // When Play services are missing or outdated, no channels are created at all,
            // including the low-priority one.
            if (IsPlayServiceAvailable())
            {
                //Create notification channel to display notifications on the device
                CreateNotificationChannel();
            }
		}

        /// <summary>
        /// Returns true only for ConnectionResult.Success. For any other code it writes a log line
        /// and returns false: the library's error text if the user could resolve the problem, or an
        /// unsupported-device message otherwise. No resolution dialog is shown.
        /// </summary>
        private bool IsPlayServiceAvailable()
        {
            GoogleApiAvailability googleApiAvailability = GoogleApiAvailability.Instance;

            int resultCode = googleApiAvailability.IsGooglePlayServicesAvailable(this);

            if (resultCode != ConnectionResult.Success)
            {
                if (googleApiAvailability.IsUserResolvableError(resultCode))
                {
                    System.Console.WriteLine(InstanceConfig.DebugTag + " " + GoogleApiAvailability.Instance.GetErrorString(resultCode));
                }
                else
                {
                    System.Console.WriteLine(InstanceConfig.DebugTag + " This device is not supported");
                }

                return false;
            }
            else
            {
                return true;
            }
        }

        void CreateNotificationChannel()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                // Notification channels are new in API 26 (and not a part of the support library). 
                // There is no need to create a notification channel on older versions of Android.
                return;
            }

            var channelName = InstanceConfig.NotificationChannelName;
            var channelDescription = string.Empty;

            // The configured channel name serves as both the channel id and the user-visible name.
            // Notifications must post with that id to use this channel.
            var channel = new NotificationChannel(channelName, channelName, NotificationImportance.Default)
            {
                Description = channelDescription
            };

            var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
            notificationManager.CreateNotificationChannel(channel);

            // A second channel is created with Low importance under the fixed id
            // "LowPriorityChannel", which notifications must reference to use it.
            var channelNameLow = "LowPriorityChannel";
            var channelLow = new NotificationChannel(channelNameLow, channelNameLow, NotificationImportance.Low)
            {
                Description = channelDescription
            };
            notificationManager.CreateNotificationChannel(channelLow);
        }

		public override void OnTerminate()
		{
            base.OnTerminate();
            UnregisterActivityLifecycleCallbacks(this);
		}

        public void OnActivityCreated(Android.App.Activity activity, Bundle savedInstanceState)
        {
            // The activity is stored first and then passed to Init along with the saved state
            // bundle.
            CrossCurrentActivity.Current.Activity = activity;
            CrossCurrentActivity.Current.Init(activity, savedInstanceState);
        }

        public void OnActivityDestroyed(Android.App.Activity activity)
        {
        }

        public void OnActivityPaused(Android.App.Activity activity)
        {
        }

        public void OnActivityResumed(Android.App.Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivitySaveInstanceState(Android.App.Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted(Android.App.Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityStopped(Android.App.Activity activity)
        {
        }
    }
}
