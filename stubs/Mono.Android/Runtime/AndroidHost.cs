// Stand-in for the Android system around the app (activity manager, window manager, package and
// resource services): it starts the application, runs activities' lifecycles in Android's order
// on the main looper, keeps the back stack, delivers results and permission answers, starts
// services, sends broadcasts, shows dialogs, and answers resources from a table the app's
// resources fill. A launcher drives it; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.Runtime
{
    public static class AndroidHost
    {
        private static readonly object Gate = new object();
        private static readonly List<Activity> Stack = new List<Activity>();
        private static readonly Dictionary<Type, Android.App.Service> Services = new Dictionary<Type, Android.App.Service>();
        private static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter)> Receivers = new List<(BroadcastReceiver, IntentFilter)>();
        private static readonly Dictionary<string, Java.Lang.Object> SystemServices = new Dictionary<string, Java.Lang.Object>();
        private static readonly Dictionary<int, (string Type, string Name, object Value)> ResourceTable = new Dictionary<int, (string, string, object)>();
        private static readonly List<Dialog> Dialogs = new List<Dialog>();
        private static readonly List<System.Exception> Uncaught = new List<System.Exception>();
        private static Resources _resources;
        private static AssetManager _assets;
        private static PackageManager _packageManager;
        private static ContentResolver _contentResolver;

        /// <summary>The running application, once started.</summary>
        public static Application Application { get; private set; }

        public static string PackageName { get; set; } = "lorvino.droid";

        public static string VersionName { get; set; } = "1.0";

        public static int VersionCode { get; set; } = 1;

        /// <summary>Where the app's files live (its data folder on a device).</summary>
        public static string DataDirectory { get; set; } = Path.Combine(Path.GetTempPath(), "lorvino-android-host");

        /// <summary>The app's assets folder.</summary>
        public static string AssetsDirectory { get; set; }

        /// <summary>Permissions the user refuses; every other one is granted when asked.</summary>
        public static ISet<string> DeniedPermissions { get; } = new HashSet<string>();

        /// <summary>Builds a layout's views from its resource id (set by the app's resources).</summary>
        public static Func<int, Context, ViewGroup, View> LayoutInflation { get; set; }

        public static Resources Resources => _resources ??= new Resources();

        public static AssetManager Assets => _assets ??= new AssetManager();

        public static PackageManager PackageManager => _packageManager ??= new PackageManager();

        public static ContentResolver ContentResolver => _contentResolver ??= new ContentResolver();

        public static bool Killed { get; private set; }

        public static event EventHandler<System.Exception> UncaughtException;

        public static IReadOnlyList<Activity> Activities
        {
            get
            {
                lock (Gate)
                {
                    return Stack.ToList();
                }
            }
        }

        public static Activity CurrentActivity
        {
            get
            {
                lock (Gate)
                {
                    return Stack.LastOrDefault(a => !a.IsFinishing);
                }
            }
        }

        public static IReadOnlyList<Dialog> ShownDialogs
        {
            get
            {
                lock (Gate)
                {
                    return Dialogs.ToList();
                }
            }
        }

        public static IReadOnlyList<System.Exception> UncaughtExceptions
        {
            get
            {
                lock (Gate)
                {
                    return Uncaught.ToList();
                }
            }
        }

        /// <summary>Runs an action on the main thread and waits for it.</summary>
        public static void RunOnMain(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
                return;
            }
            System.Exception error = null;
            using var done = new ManualResetEventSlim();
            new Handler(Looper.MainLooper).Post(() =>
            {
                try
                {
                    action();
                }
                catch (System.Exception e)
                {
                    error = e;
                }
                finally
                {
                    done.Set();
                }
            });
            done.Wait();
            if (error != null)
            {
                throw new TargetInvocationException(error);
            }
        }

        /// <summary>Waits until the main looper has nothing due (or the time is up).</summary>
        public static bool WaitForIdle(TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            var idleSince = DateTime.MinValue;
            while (DateTime.UtcNow < end)
            {
                if (Looper.MainLooper.IsIdle)
                {
                    if (idleSince == DateTime.MinValue)
                    {
                        idleSince = DateTime.UtcNow;
                    }
                    else if (DateTime.UtcNow - idleSince > TimeSpan.FromMilliseconds(50))
                    {
                        return true;
                    }
                }
                else
                {
                    idleSince = DateTime.MinValue;
                }
                Thread.Sleep(5);
            }
            return false;
        }

        /// <summary>Starts the application as the system does: the application object first, then its OnCreate.</summary>
        public static void Start(Application application)
        {
            Application = application;
            Killed = false;
            RunOnMain(application.OnCreate);
        }

        /// <summary>Starts an activity type as the launcher icon does.</summary>
        public static void Launch(Type activityType)
        {
            var intent = new Intent(Application, activityType).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
            StartActivity(Application, intent, -1, null);
        }

        /// <summary>The back key: a shown dialog is cancelled, else the top activity handles it.</summary>
        public static void PressBack()
        {
            Post(() =>
            {
                var dialog = ShownDialogs.LastOrDefault();
                if (dialog != null)
                {
                    dialog.OnBackPressed();
                    return;
                }
                CurrentActivity?.OnBackPressed();
            });
        }

        internal static void ReportUncaught(System.Exception e)
        {
            lock (Gate)
            {
                Uncaught.Add(e);
            }
            Console.Error.WriteLine("AndroidRuntime: FATAL EXCEPTION: main");
            Console.Error.WriteLine(e);
            UncaughtException?.Invoke(null, e);
        }

        private static void Post(Action action) => new Handler(Looper.MainLooper).Post(action);

        internal static void NotifyLifecycle(Activity activity, Action<Application.IActivityLifecycleCallbacks> call)
        {
            if (Application == null)
            {
                return;
            }
            foreach (var callback in Application.LifecycleCallbacks)
            {
                call(callback);
            }
        }

        private static Type ResolveActivity(Intent intent)
        {
            var component = intent.Component;
            if (component == null)
            {
                return null;
            }
            if (component.Type != null)
            {
                return component.Type;
            }
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .Select(a => a.GetType(component.ClassName, false))
                .FirstOrDefault(t => t != null);
        }

        internal static void StartActivity(Context from, Intent intent, int requestCode, Bundle options)
        {
            var type = ResolveActivity(intent);
            // Android resolves implicit intents against the manifests of installed apps and throws
            // ActivityNotFoundException when nothing matches. Neither happens here. An explicit
            // intent naming a class that no loaded assembly has is recorded in the same way.
            if (type == null)
            {
                // An implicit intent (a browser, the dialer, e-mail): the host records it.
                lock (Gate)
                {
                    ExternalIntents.Add(intent);
                }
                return;
            }
            Post(() => Launch(from as Activity, type, intent, requestCode));
        }

        /// <summary>Intents that no activity of the app handles (a browser, the dialer, mail, a store).</summary>
        public static List<Intent> ExternalIntents { get; } = new List<Intent>();

        private static void Launch(Activity caller, Type type, Intent intent, int requestCode)
        {
            var previous = CurrentActivity;
            // On Android, SingleTop reuses an activity only when it is already on top, and a
            // ClearTop launch of a standard activity without SingleTop finishes that activity and
            // recreates it. Here either flag reuses the newest live instance anywhere in the
            // stack, destroys the activities above it and calls PerformNewIntent.
            if ((intent.Flags & ActivityFlags.ClearTop) != 0 || (intent.Flags & ActivityFlags.SingleTop) != 0)
            {
                var existing = Activities.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
                if (existing != null)
                {
                    foreach (var above in Activities.SkipWhile(a => a != existing).Skip(1).Reverse().ToList())
                    {
                        Destroy(above, above == previous);
                    }
                    existing.Intent = intent;
                    existing.PerformNewIntent(intent);
                    if (existing != previous)
                    {
                        existing.PerformStart(true);
                        existing.PerformResume();
                        existing.State = ActivityState.Resumed;
                    }
                    return;
                }
            }
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            activity.Caller = requestCode >= 0 ? caller : null;
            activity.RequestCode = requestCode;
            if (previous != null && previous.State == ActivityState.Resumed)
            {
                previous.PerformPause();
                previous.State = ActivityState.Paused;
            }
            var clearTask = (intent.Flags & ActivityFlags.ClearTask) != 0 && (intent.Flags & ActivityFlags.NewTask) != 0;
            var cleared = clearTask ? Activities.ToList() : new List<Activity>();
            lock (Gate)
            {
                Stack.Add(activity);
            }
            // The saved state is always null, so OnCreate never receives a Bundle here, even after
            // Recreate.
            activity.PerformCreate(null);
            activity.State = ActivityState.Created;
            if (activity.IsFinishing)
            {
                FinishNow(activity);
                return;
            }
            activity.PerformStart(false);
            activity.PerformResume();
            activity.State = ActivityState.Resumed;
            if (previous != null && previous.State == ActivityState.Paused)
            {
                previous.PerformStop();
                previous.State = ActivityState.Stopped;
            }
            foreach (var old in cleared)
            {
                old.IsFinishing = true;
                Destroy(old, false);
            }
            var noHistory = type.GetCustomAttribute<ActivityAttribute>()?.NoHistory == true || (intent.Flags & ActivityFlags.NoHistory) != 0;
            if (previous != null && previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true && !previous.IsFinishing)
            {
                previous.IsFinishing = true;
                Destroy(previous, false);
            }
        }

        internal static void Finish(Activity activity)
        {
            if (activity.IsFinishing)
            {
                return;
            }
            activity.IsFinishing = true;
            if (activity.State != ActivityState.New && activity.State != ActivityState.Created)
            {
                // A finish during OnCreate is carried out by the launch once OnCreate returns.
                Post(() => FinishNow(activity));
            }
        }

        private static void FinishNow(Activity activity)
        {
            if (activity.IsDestroyed)
            {
                return;
            }
            var wasTop = CurrentActivityIncluding(activity) == activity;
            if (activity.State == ActivityState.Resumed)
            {
                activity.PerformPause();
                activity.State = ActivityState.Paused;
            }
            lock (Gate)
            {
                Stack.Remove(activity);
            }
            if (wasTop)
            {
                var next = CurrentActivity;
                if (next != null)
                {
                    if (activity.Caller == next && activity.RequestCode >= 0)
                    {
                        next.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                    }
                    if (next.State == ActivityState.Stopped)
                    {
                        next.PerformStart(true);
                    }
                    next.PerformResume();
                    next.State = ActivityState.Resumed;
                }
                // As on Android, a finished activity that was shown is stopped and destroyed only
                // once the activity now on top has gone idle (or after the system's 10 s timeout).
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    WaitForIdle(TimeSpan.FromSeconds(10));
                    Post(() => Destroy(activity, false));
                });
                return;
            }
            else if (activity.Caller != null && activity.RequestCode >= 0 && !activity.Caller.IsDestroyed)
            {
                activity.Caller.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
            }
            Destroy(activity, false);
        }

        private static Activity CurrentActivityIncluding(Activity activity)
        {
            lock (Gate)
            {
                return Stack.LastOrDefault(a => !a.IsFinishing || a == activity);
            }
        }

        private static void Destroy(Activity activity, bool resumed)
        {
            if (activity.IsDestroyed)
            {
                return;
            }
            activity.IsFinishing = true;
            if (activity.State == ActivityState.Resumed)
            {
                activity.PerformPause();
                activity.State = ActivityState.Paused;
            }
            if (activity.State == ActivityState.Paused || activity.State == ActivityState.Started)
            {
                activity.PerformStop();
                activity.State = ActivityState.Stopped;
            }
            lock (Gate)
            {
                Stack.Remove(activity);
            }
            activity.PerformDestroy();
            activity.State = ActivityState.Destroyed;
        }

        internal static void FinishAll()
        {
            foreach (var activity in Activities.Reverse())
            {
                activity.Finish();
            }
        }

        internal static void Recreate(Activity activity)
        {
            Post(() =>
            {
                var type = activity.GetType();
                var intent = activity.Intent;
                // Android calls OnSaveInstanceState before a recreate and passes the Bundle to the
                // new instance. Here nothing carries state across: the old instance is destroyed,
                // and the new one is launched fresh with the same intent and a null saved state.
                Destroy(activity, true);
                Launch(null, type, intent, -1);
            });
        }

        internal static bool MoveToBack(Activity activity)
        {
            // Android's moveTaskToBack sends the whole task behind other apps. Here only this
            // activity is paused and stopped, and it stays last in the stack, so CurrentActivity
            // still returns it. True is returned even when the activity was not resumed.
            Post(() =>
            {
                if (activity.State == ActivityState.Resumed)
                {
                    activity.PerformPause();
                    activity.PerformStop();
                    activity.State = ActivityState.Stopped;
                }
            });
            return true;
        }

        /// <summary>Set by the fragment manager of AndroidX: pops an activity's fragment back stack.</summary>
        public static Func<Activity, bool> FragmentBackStackPopper { get; set; }

        internal static bool PopFragmentBackStack(Activity activity) => FragmentBackStackPopper?.Invoke(activity) == true;

        internal static void KillProcess()
        {
            Killed = true;
            // Android's killProcess ends the process without lifecycle callbacks. Here each
            // activity is paused, stopped and destroyed in turn from the top down, and services
            // and receivers are left as they are.
            foreach (var activity in Activities.Reverse())
            {
                Destroy(activity, false);
            }
        }

        internal static Permission CheckPermission(string permission) => DeniedPermissions.Contains(permission) ? Permission.Denied : Permission.Granted;

        internal static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            // Android asks the user and answers later. Here no prompt is shown: answers come from
            // DeniedPermissions alone and reach OnRequestPermissionsResult through a posted call.
            var results = permissions.Select(CheckPermission).ToArray();
            Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, results));
        }

        internal static ComponentName StartService(Context from, Intent intent)
        {
            var type = ResolveActivity(intent);
            if (type == null)
            {
                return null;
            }
            Post(() =>
            {
                Android.App.Service service;
                lock (Gate)
                {
                    Services.TryGetValue(type, out service);
                }
                if (service == null)
                {
                    service = (Android.App.Service)Activator.CreateInstance(type);
                    lock (Gate)
                    {
                        Services[type] = service;
                    }
                    service.OnCreate();
                }
                // Android gives each start request a new startId. Here every call passes 1, with
                // flags 0, and OnCreate runs only when no instance of the type is held.
                service.OnStartCommand(intent, 0, 1);
            });
            return intent.Component;
        }

        internal static bool StopService(Intent intent)
        {
            var type = ResolveActivity(intent);
            Android.App.Service service;
            lock (Gate)
            {
                if (type == null || !Services.TryGetValue(type, out service))
                {
                    return false;
                }
            }
            StopService(service);
            return true;
        }

        internal static void StopService(Android.App.Service service)
        {
            lock (Gate)
            {
                Services.Remove(service.GetType());
            }
            Post(service.OnDestroy);
        }

        internal static void SendBroadcast(Context from, Intent intent)
        {
            List<BroadcastReceiver> receivers;
            lock (Gate)
            {
                // Only the action is matched. Android also checks the filter's categories and
                // data. Here a null filter matches every broadcast.
                receivers = Receivers.Where(r => r.Filter == null || r.Filter.HasAction(intent.Action)).Select(r => r.Receiver).ToList();
            }
            foreach (var receiver in receivers)
            {
                Post(() => receiver.OnReceive(from, intent));
            }
        }

        internal static Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Gate)
            {
                Receivers.Add((receiver, filter));
            }
            // This always returns null, whereas Android returns the last sticky broadcast that
            // matches the filter, if there is one.
            return null;
        }

        internal static void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (Gate)
            {
                Receivers.RemoveAll(r => r.Receiver == receiver);
            }
        }

        internal static void ShowDialog(Dialog dialog)
        {
            lock (Gate)
            {
                Dialogs.Remove(dialog);
                Dialogs.Add(dialog);
            }
        }

        internal static void HideDialog(Dialog dialog)
        {
            lock (Gate)
            {
                Dialogs.Remove(dialog);
            }
        }

        /// <summary>Registers a system service instance under its name (Context.XxxService).</summary>
        public static void RegisterSystemService(string name, Java.Lang.Object service)
        {
            lock (Gate)
            {
                SystemServices[name] = service;
            }
        }

        internal static Java.Lang.Object GetSystemService(Context context, string name)
        {
            lock (Gate)
            {
                if (SystemServices.TryGetValue(name, out var known))
                {
                    return known;
                }
                Java.Lang.Object service = name switch
                {
                    Context.LayoutInflaterService => LayoutInflater.From(context),
                    Context.InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
                    Context.NotificationService => new NotificationManager(),
                    Context.WindowService => new WindowManagerImpl(),
                    Context.VibratorService => new Vibrator(),
                    Context.PowerService => new PowerManager(),
                    Context.ActivityService => new ActivityManager(),
                    Context.AlarmService => new AlarmManager(),
                    Context.ConnectivityService => new Android.Net.ConnectivityManager(),
                    Context.SensorService => new Android.Hardware.SensorManager(),
                    Context.CameraService => new Android.Hardware.Camera2.CameraManager(),
                    Context.LocationService => new Android.Locations.LocationManager(),
                    Context.TelephonyService => new Android.Telephony.TelephonyManager(),
                    Context.AudioService => new Android.Media.AudioManager(),
                    Context.ClipboardService => new ClipboardManager(),
                    _ => null,
                };
                if (service != null && name != Context.LayoutInflaterService)
                {
                    SystemServices[name] = service;
                }
                return service;
            }
        }

        internal static string StorageDirectory(string name)
        {
            var path = Path.Combine(DataDirectory, name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Adds a resource: its id, type (string, color, drawable, id, layout ...), name and value.</summary>
        public static void DefineResource(int id, string type, string name, object value)
        {
            lock (Gate)
            {
                ResourceTable[id] = (type, name, value);
            }
        }

        internal static object ResourceValue(int id)
        {
            lock (Gate)
            {
                return ResourceTable.TryGetValue(id, out var entry) ? entry.Value : null;
            }
        }

        internal static string ResourceName(int id)
        {
            lock (Gate)
            {
                return ResourceTable.TryGetValue(id, out var entry) ? PackageName + ":" + entry.Type + "/" + entry.Name : null;
            }
        }

        /// <summary>The entry name of a resource id ("login_button"), or null.</summary>
        public static string ResourceEntryName(int id)
        {
            lock (Gate)
            {
                return ResourceTable.TryGetValue(id, out var entry) ? entry.Name : null;
            }
        }

        internal static int ResourceId(string name, string type)
        {
            lock (Gate)
            {
                return ResourceTable.FirstOrDefault(e => e.Value.Name == name && (type == null || e.Value.Type == type)).Key;
            }
        }

        internal static Android.Graphics.Drawables.Drawable DrawableFor(int id)
        {
            var value = ResourceValue(id);
            if (value is int color)
            {
                return new Android.Graphics.Drawables.ColorDrawable(new Android.Graphics.Color(color));
            }
            return new Android.Graphics.Drawables.ResourceDrawable(id, ResourceEntryName(id));
        }

        internal static Stream OpenRaw(int id)
        {
            var value = ResourceValue(id);
            return value is string path && File.Exists(path) ? File.OpenRead(path) : throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        internal static Stream OpenAsset(string fileName)
        {
            var path = AssetsDirectory == null ? null : Path.Combine(AssetsDirectory, fileName);
            if (path == null || !File.Exists(path))
            {
                throw new Java.IO.FileNotFoundException(fileName);
            }
            return File.OpenRead(path);
        }

        internal static string[] ListAssets(string path)
        {
            var dir = AssetsDirectory == null ? null : Path.Combine(AssetsDirectory, path ?? "");
            return dir != null && Directory.Exists(dir) ? Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).ToArray() : new string[0];
        }
    }
}
