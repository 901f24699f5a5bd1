/*
 * Carries out device-level actions for the shared code: settings screens, links, keyboard hiding,
 * settings lookups, app version, GPS state, restart and close. It works through the activity that
 * MvvmCross reports on top, and falls back to the application context when there is none. Screens
 * open through Start, which adds NewTask whenever only the application context is there to launch
 * them. Lookups go through the Context property, so they keep working while no activity is shown.
 */
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Provider;
using MvvmCross.Platforms.Android;
using LorviNo.Core.Services;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Common.Extensions;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Droid.Services
{
    /// <summary>
    /// The device's settings screens, keyboard, app information, location state and links,
    /// reached through the activity on top.
    /// </summary>
    public class DroidUtilitiesService : IUtilitiesService
    {
        private const string ActionApplicationDevelopmentSettings = "android.settings.APPLICATION_DEVELOPMENT_SETTINGS";
        private const string ActionRequestIgnoreBatteryOptimizations = "android.settings.REQUEST_IGNORE_BATTERY_OPTIMIZATIONS";
        private const string DevelopmentSettingsEnabled = "development_settings_enabled";
        private const string MockLocation = "mock_location";

        private readonly IMvxAndroidCurrentTopActivity _topActivity;

        public DroidUtilitiesService(IMvxAndroidCurrentTopActivity topActivity)
        {
            _topActivity = topActivity;
        }

        /// <summary>
        /// The cast lets ?? choose between the top activity and the application context as one
        /// type, so lookups still have a context when no activity is on top.
        /// </summary>
        private Context Context => (Context)_topActivity.Activity ?? Application.Context;

        public string CurrentOS => $"Android {Build.VERSION.Release}";

        /// <summary>
        /// Prefers the application context's package name and uses Context only if that context or
        /// its name is null.
        /// </summary>
        public string PackageName => Application.Context?.PackageName ?? Context.PackageName;

        public void OpenAppSettings(string packageName = null)
        {
            // With no packageName given, the app's own package goes into the package: URI, so the
            // screen shows this app's details.
            var intent = new Intent(Settings.ActionApplicationDetailsSettings, Android.Net.Uri.Parse($"package:{packageName ?? PackageName}"));
            Start(intent);
        }

        public void OpenDevelopmentSettings()
        {
            Start(new Intent(ActionApplicationDevelopmentSettings));
        }

        public void HideKeyboard()
        {
            _topActivity.Activity?.HideKeyboard();
        }

        /// <summary>
        /// Returns a task that completes only after the keyboard has been hidden on the UI thread,
        /// so callers can await it. With no activity on top, an already completed task comes back
        /// and nothing is hidden.
        /// </summary>
        public Task HideKeyboardAsync()
        {
            var done = new TaskCompletionSource<bool>();
            var activity = _topActivity.Activity;
            if (activity == null)
            {
                return Task.CompletedTask;
            }

            activity.RunOnUiThread(() =>
            {
                activity.HideKeyboard();
                done.TrySetResult(true);
            });
            return done.Task;
        }

        public bool CheckIfDeveloperSettingsEnabled()
        {
            // The setting holds 0 when developer options are off, and a missing setting also reads
            // as 0 through the default, so both give false.
            return Settings.Global.GetInt(Context.ContentResolver, DevelopmentSettingsEnabled, 0) != 0;
        }

        /// <summary>
        /// The app the device's settings name as the mock location provider, or nulls.
        /// </summary>
        public Task<(string Name, string PackageName)> GetMockLocationApp()
        {
            // A null or empty entry means no mock location app and gives (null, null). Otherwise
            // the package name fills both tuple fields, as no display name is looked up.
            var packageName = Settings.Secure.GetString(Context.ContentResolver, MockLocation);
            return Task.FromResult(string.IsNullOrEmpty(packageName) ? (null, null) : (packageName, packageName));
        }

        /// <summary>
        /// Asks the device to stop optimising the app's battery use; the request is handed to the
        /// system settings screen.
        /// </summary>
        public Task<Response<string>> AddAppToWhiteList(string packageName, CancellationToken cancellationToken = default)
        {
            var response = new Response<string>(packageName);
            // Only a token cancelled before the call fails the response, and no screen opens.
            // Otherwise the response returns as soon as the screen is started, before the user has
            // answered it.
            if (cancellationToken.IsCancellationRequested)
            {
                return Task.FromResult(response.SetAsFailureResponse());
            }

            Start(new Intent(ActionRequestIgnoreBatteryOptimizations, Android.Net.Uri.Parse($"package:{packageName}")));
            return Task.FromResult(response);
        }

        public string GetAppVersion()
        {
            return Context.PackageManager.GetPackageInfo(PackageName, 0).VersionName;
        }

        /// <summary>
        /// Starts the app again from its splash screen, on a new task.
        /// </summary>
        public void RestartApp()
        {
            var intent = new Intent(Context, typeof(SplashActivity));
            // ClearTask together with NewTask removes the app's current activities from its task,
            // so the splash screen starts on an empty back stack.
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            Context.StartActivity(intent);
        }

        public bool CheckIfGpsEnabled()
        {
            var locationManager = Context.GetSystemService(Context.LocationService) as LocationManager;
            // A missing location manager counts as GPS being off.
            return locationManager != null && locationManager.IsProviderEnabled(LocationManager.GpsProvider);
        }

        public void OpenLocationSettings()
        {
            Start(new Intent(Settings.ActionLocationSourceSettings));
        }

        public void OpenUrl(string url)
        {
            Start(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
        }

        public void Close()
        {
            // FinishAffinity finishes the top activity and those below it in the task that share
            // its affinity. With no activity on top, nothing happens.
            _topActivity.Activity?.FinishAffinity();
        }

        /// <summary>
        /// The device's identifier from its secure settings.
        /// </summary>
        public Task<string> GetAdID()
        {
            return Task.FromResult(Settings.Secure.GetString(Context.ContentResolver, Settings.Secure.AndroidId));
        }

        private void Start(Intent intent)
        {
            var activity = _topActivity.Activity;
            if (activity == null)
            {
                // Android requires NewTask when an activity is started from a non-activity
                // context.
                intent.AddFlags(ActivityFlags.NewTask);
                Application.Context.StartActivity(intent);
                return;
            }

            activity.StartActivity(intent);
        }
    }
}
