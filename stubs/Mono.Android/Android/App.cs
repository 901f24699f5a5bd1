// Stand-in for Mono.Android's Android.App namespace: the application, activities (their
// lifecycle is run by the host in Android's order), dialogs that keep their state and buttons,
// services, notifications and pending intents, and the manifest attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public string RoundIcon { get; set; }
        public string Name { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public bool ClearTaskOnLaunch { get; set; }
        public bool ExcludeFromRecents { get; set; }
        public bool HardwareAccelerated { get; set; }
        public string TaskAffinity { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public Type ParentActivity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public bool AllowBackup { get; set; }
        public bool Debuggable { get; set; }
        public bool LargeHeap { get; set; }
        public bool UsesCleartextTraffic { get; set; }
        public string NetworkSecurityConfig { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Exported { get; set; }
        public bool Enabled { get; set; }
        public string Permission { get; set; }
        public string Label { get; set; }
        public bool DirectBootAware { get; set; }
        public Android.Content.PM.ForegroundService ForegroundServiceType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string DataMimeType { get; set; }
        public int Priority { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string Value { get; set; }
        public string Resource { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class UsesPermissionAttribute : Attribute
    {
        public UsesPermissionAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class UsesFeatureAttribute : Attribute
    {
        public UsesFeatureAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public bool Required { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentProviderAttribute : Attribute
    {
        public ContentProviderAttribute(string[] authorities)
        {
            Authorities = authorities;
        }

        public string[] Authorities { get; }
        public bool Exported { get; set; }
        public bool GrantUriPermissions { get; set; }
        public string Name { get; set; }
    }

    [Register("android/app/Application", DoNotGenerateAcw = true)]
    public class Application : ContextWrapper
    {
        private readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>The application's context, once the host has started the application.</summary>
        public static Context Context => AndroidHost.Application;

        internal IEnumerable<IActivityLifecycleCallbacks> LifecycleCallbacks => _callbacks.ToList();

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }

        public virtual void OnLowMemory()
        {
        }

        public virtual void OnTrimMemory(TrimMemory level)
        {
        }

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Add(callback);

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Remove(callback);

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);

            void OnActivityStarted(Activity activity);

            void OnActivityResumed(Activity activity);

            void OnActivityPaused(Activity activity);

            void OnActivityStopped(Activity activity);

            void OnActivitySaveInstanceState(Activity activity, Bundle outState);

            void OnActivityDestroyed(Activity activity);
        }
    }

    public enum TrimMemory
    {
        Complete = 80,
        Moderate = 60,
        Background = 40,
        UiHidden = 20,
        RunningCritical = 15,
        RunningLow = 10,
        RunningModerate = 5,
    }

    /// <summary>An activity: its window holds the content view; the host runs its lifecycle.</summary>
    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : ContextThemeWrapper
    {
        private Intent _intent;
        private FragmentManager _fragmentManager;

        public Activity()
        {
            Window = new Window(this);
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            Window = new Window(this);
        }

        public Window Window { get; }

        public virtual IWindowManager WindowManager => (IWindowManager)GetSystemService(WindowService);

        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public Intent Intent
        {
            get => _intent ??= new Intent();
            set => _intent = value;
        }

        public Application Application => AndroidHost.Application;

        public override Context ApplicationContext => AndroidHost.Application ?? (Context)this;

        public FragmentManager FragmentManager => _fragmentManager ??= new FragmentManager(this);

        public bool IsFinishing { get; internal set; }

        public bool IsDestroyed { get; internal set; }

        internal ActivityState State { get; set; }

        internal int RequestCode { get; set; } = -1;

        internal Activity Caller { get; set; }

        internal Result ResultCode { get; set; } = Result.Canceled;

        internal Intent ResultData { get; set; }

        public View CurrentFocus => Window.DecorView.FindFocus();

        public ScreenOrientation RequestedOrientation { get; set; }

        public string Title { get; set; }

        public ComponentName ComponentName => new ComponentName(this, GetType());

        public ComponentName CallingActivity => Caller?.ComponentName;

        public virtual void SetContentView(int layoutResID) => Window.SetContentView(layoutResID);

        public virtual void SetContentView(View view) => Window.SetContentView(view);

        /// <summary>
        /// The layout params are ignored here; Android applies them to the view.
        /// </summary>
        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) => Window.SetContentView(view);

        public virtual void AddContentView(View view, ViewGroup.LayoutParams @params) => Window.AddContentView(view, @params);

        public View FindViewById(int id) => Window.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Window.FindViewById(id) as T;

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
            }
            else
            {
                new Handler(Looper.MainLooper).Post(action);
            }
        }

        public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);

        public virtual void StartActivityForResult(Intent intent, int requestCode) => AndroidHost.StartActivity(this, intent, requestCode, null);

        public virtual void StartActivityForResult(Intent intent, int requestCode, Bundle options) => AndroidHost.StartActivity(this, intent, requestCode, options);

        public void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);

        public void SetResult(Result resultCode)
        {
            ResultCode = resultCode;
            ResultData = null;
        }

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish() => AndroidHost.Finish(this);

        public virtual void FinishAffinity() => AndroidHost.FinishAll();

        /// <summary>
        /// Only this activity finishes here; Android finishes every activity in the task and
        /// removes the task.
        /// </summary>
        public virtual void FinishAndRemoveTask() => Finish();

        public virtual void Recreate() => AndroidHost.Recreate(this);

        public virtual bool MoveTaskToBack(bool nonRoot) => AndroidHost.MoveToBack(this);

        public virtual void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        public void RequestPermissions(string[] permissions, int requestCode) => AndroidHost.RequestPermissions(this, permissions, requestCode);

        /// <summary>
        /// Always false here, even after a denial; Android returns true once the user has denied a
        /// permission without asking not to be asked again.
        /// </summary>
        public virtual bool ShouldShowRequestPermissionRationale(string permission) => false;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        protected virtual void OnUserLeaveHint()
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        /// <summary>Back: a fragment on the back stack is popped first, else the activity finishes.</summary>
        public virtual void OnBackPressed()
        {
            if (!AndroidHost.PopFragmentBackStack(this))
            {
                Finish();
            }
        }

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
        }

        public virtual void OnWindowFocusChanged(bool hasFocus)
        {
        }

        public virtual void OnAttachedToWindow()
        {
        }

        public virtual void OnDetachedFromWindow()
        {
        }

        public virtual void OnLowMemory()
        {
        }

        public virtual void OnTrimMemory(TrimMemory level)
        {
        }

        /// <summary>
        /// Back runs OnBackPressed on key down here; Android only starts tracking the key on down
        /// and calls OnBackPressed on the matching key up.
        /// </summary>
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                OnBackPressed();
                return true;
            }
            return false;
        }

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;

        /// <summary>
        /// Every key event goes to OnKeyDown, key ups included, without first passing through the
        /// window's views as on Android.
        /// </summary>
        public virtual bool DispatchKeyEvent(KeyEvent e) => OnKeyDown(e.KeyCode, e);

        /// <summary>
        /// Touches go straight to OnTouchEvent; Android first offers them to the window's views and
        /// calls OnTouchEvent only if none consumes them.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent ev) => OnTouchEvent(ev);

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public virtual bool OnCreateOptionsMenu(IMenu menu) => false;

        public virtual bool OnPrepareOptionsMenu(IMenu menu) => false;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnContentChanged()
        {
        }

        internal void PerformCreate(Bundle state)
        {
            OnCreate(state);
            // Callbacks run after the whole OnCreate here; on Android they are told from inside
            // base.OnCreate, so subclass code after that call runs before them here but after them
            // there. The other Perform methods do the same.
            AndroidHost.NotifyLifecycle(this, c => c.OnActivityCreated(this, state));
            OnPostCreate(state);
        }

        internal void PerformStart(bool restart)
        {
            if (restart)
            {
                OnRestart();
            }
            OnStart();
            AndroidHost.NotifyLifecycle(this, c => c.OnActivityStarted(this));
        }

        internal void PerformResume()
        {
            OnResume();
            AndroidHost.NotifyLifecycle(this, c => c.OnActivityResumed(this));
            OnPostResume();
        }

        internal void PerformPause()
        {
            OnPause();
            AndroidHost.NotifyLifecycle(this, c => c.OnActivityPaused(this));
        }

        internal void PerformStop()
        {
            OnStop();
            AndroidHost.NotifyLifecycle(this, c => c.OnActivityStopped(this));
        }

        internal void PerformDestroy()
        {
            IsDestroyed = true;
            OnDestroy();
            AndroidHost.NotifyLifecycle(this, c => c.OnActivityDestroyed(this));
        }

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        internal void PerformSaveInstanceState(Bundle outState) => OnSaveInstanceState(outState);
    }

    internal enum ActivityState
    {
        New,
        Created,
        Started,
        Resumed,
        Paused,
        Stopped,
        Destroyed,
    }

    /// <summary>The platform fragment manager; the app uses AndroidX's, this one only holds none.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        internal FragmentManager(Activity activity)
        {
        }

        public int BackStackEntryCount => 0;
    }

    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        private readonly Window _window;

        public Dialog(Context context)
            : this(context, 0)
        {
        }

        public Dialog(Context context, int themeResId)
        {
            Context = context;
            _window = new Window(context);
        }

        public Context Context { get; }

        public Window Window => _window;

        public bool IsShowing { get; private set; }

        public bool Cancelable { get; private set; } = true;

        public event EventHandler DismissEvent;

        public event EventHandler CancelEvent;

        public event EventHandler ShowEvent;

        public virtual void SetContentView(int layoutResID) => _window.SetContentView(layoutResID);

        public virtual void SetContentView(View view) => _window.SetContentView(view);

        public View FindViewById(int id) => _window.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => _window.FindViewById(id) as T;

        public void SetCancelable(bool flag) => Cancelable = flag;

        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        public virtual void SetTitle(string title) => Title = title;

        public string Title { get; set; }

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => _dismissListener = listener;

        private IDialogInterfaceOnDismissListener _dismissListener;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }

        private bool _created;

        /// <summary>
        /// Showing a dialog already shown runs OnStart, the host and ShowEvent again here;
        /// Android's Show then only makes it visible and returns.
        /// </summary>
        public virtual void Show()
        {
            if (!_created)
            {
                _created = true;
                OnCreate(null);
            }
            IsShowing = true;
            AndroidHost.ShowDialog(this);
            OnStart();
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Dismiss()
        {
            // After Hide, Dismiss returns here without stopping the dialog or telling its
            // listeners; on Android a hidden dialog is still dismissed as usual.
            if (!IsShowing)
            {
                return;
            }
            IsShowing = false;
            AndroidHost.HideDialog(this);
            OnStop();
            DismissEvent?.Invoke(this, EventArgs.Empty);
            _dismissListener?.OnDismiss(this);
        }

        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        public void Hide() => IsShowing = false;

        public virtual void OnBackPressed()
        {
            if (Cancelable)
            {
                Cancel();
            }
        }
    }

    /// <summary>An alert dialog: title, message and up to three buttons that run their handlers.</summary>
    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
        public const int ButtonNeutral = -3;

        private readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons
            = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        protected AlertDialog(Context context)
            : base(context)
        {
        }

        public string Message { get; private set; }

        public View View { get; private set; }

        public IReadOnlyDictionary<int, string> ButtonTexts => _buttons.ToDictionary(b => b.Key, b => b.Value.Text);

        public void SetMessage(string message) => Message = message;

        public void SetView(View view) => View = view;

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => _buttons[whichButton] = (text, handler);

        /// <summary>
        /// A new button is made on each call, even before Show, so changes to it such as disabling
        /// it reach no other caller; Android returns the dialog's own button, or null before it is
        /// created.
        /// </summary>
        public Android.Widget.Button GetButton(int whichButton)
        {
            if (!_buttons.TryGetValue(whichButton, out var button))
            {
                return null;
            }
            var view = new Android.Widget.Button(Context) { Text = button.Text };
            view.Click += (s, e) => Click(whichButton);
            return view;
        }

        /// <summary>Presses a button as a tap on it does: its handler runs, then the dialog closes.</summary>
        public void Click(int whichButton)
        {
            if (_buttons.TryGetValue(whichButton, out var button))
            {
                button.Handler?.Invoke(this, new DialogClickEventArgs(whichButton));
            }
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context _context;
            private readonly List<Action<AlertDialog>> _steps = new List<Action<AlertDialog>>();

            public Builder(Context context)
            {
                _context = context;
            }

            public Builder(Context context, int themeResId)
                : this(context)
            {
            }

            public Context Context => _context;

            private Builder Step(Action<AlertDialog> step)
            {
                _steps.Add(step);
                return this;
            }

            public Builder SetTitle(string title) => Step(d => d.Title = title);

            public Builder SetTitle(int titleId) => SetTitle(_context.GetString(titleId));

            public Builder SetMessage(string message) => Step(d => d.SetMessage(message));

            public Builder SetMessage(int messageId) => SetMessage(_context.GetString(messageId));

            public Builder SetView(View view) => Step(d => d.SetView(view));

            public Builder SetView(int layoutResId) => Step(d => d.SetView(LayoutInflater.From(_context).Inflate(layoutResId, null)));

            public Builder SetCancelable(bool cancelable) => Step(d => d.SetCancelable(cancelable));

            public Builder SetIcon(int iconId) => this;

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton(ButtonPositive, text, handler));

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(_context.GetString(textId), handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton(ButtonNegative, text, handler));

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(_context.GetString(textId), handler);

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton(ButtonNeutral, text, handler));

            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => Step(d => d.SetOnDismissListener(listener));

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context);
                foreach (var step in _steps)
                {
                    step(dialog);
                }
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    public partial class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context)
            : base(context)
        {
        }

        public int Progress { get; set; }

        public int Max { get; set; } = 100;

        public bool Indeterminate { get; set; }

        public void SetProgressStyle(ProgressDialogStyle style)
        {
        }

        public void SetProgressNumberFormat(string format)
        {
        }

        public void SetProgressPercentFormat(Java.Text.NumberFormat format)
        {
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0,
        Horizontal = 1,
    }

    public enum StartCommandResult
    {
        NotSticky = 2,
        Sticky = 1,
        RedeliverIntent = 3,
        StickyCompatibility = 0,
    }

    [Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1,
        Retry = 2,
    }

    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract class Service : ContextWrapper
    {
        protected Service()
        {
        }

        protected Service(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Application Application => AndroidHost.Application;

        public virtual void OnCreate()
        {
        }

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        public abstract IBinder OnBind(Intent intent);

        public virtual void OnDestroy()
        {
        }

        /// <summary>
        /// The notification is not shown, so it never appears in NotificationManager.Shown; Android
        /// shows it while the service runs in the foreground.
        /// </summary>
        public void StartForeground(int id, Notification notification)
        {
        }

        public void StopForeground(bool removeNotification)
        {
        }

        public void StopSelf() => AndroidHost.StopService(this);
    }

    public interface IBinder : IJavaObject
    {
    }

    public enum NotificationImportance
    {
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
        Max = 5,
    }

    public enum NotificationPriority
    {
        Min = -2,
        Low = -1,
        Default = 0,
        High = 1,
        Max = 2,
    }

    [Flags]
    public enum NotificationDefaults
    {
        Sound = 1,
        Vibrate = 2,
        Lights = 4,
        All = -1,
    }

    public class Notification : Java.Lang.Object
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public PendingIntent ContentIntent { get; set; }

        public string ChannelId { get; set; }
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, Java.Lang.ICharSequence name, NotificationImportance importance)
            : this(id, name?.ToString(), importance)
        {
        }

        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }

        public string Name { get; }

        public NotificationImportance Importance { get; }

        public string Description { get; set; }

        public void EnableVibration(bool vibration)
        {
        }

        public void EnableLights(bool lights)
        {
        }

        public void SetVibrationPattern(long[] pattern)
        {
        }

        public void SetShowBadge(bool showBadge)
        {
        }
    }

    /// <summary>Notifications shown are kept, so the host can list them.</summary>
    public partial class NotificationManager : Java.Lang.Object
    {
        private readonly Dictionary<string, NotificationChannel> _channels = new Dictionary<string, NotificationChannel>();

        public Dictionary<int, Notification> Shown { get; } = new Dictionary<int, Notification>();

        /// <summary>
        /// A channel whose id already exists is replaced whole here; Android only updates its name
        /// and description.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel) => _channels[channel.Id] = channel;

        public NotificationChannel GetNotificationChannel(string channelId) => _channels.TryGetValue(channelId, out var channel) ? channel : null;

        public void Notify(int id, Notification notification) => Shown[id] = notification;

        /// <summary>
        /// The tag is ignored, so ids clash across tags here; Android keys notifications by tag and
        /// id together, and Cancel(id) removes only the untagged one.
        /// </summary>
        public void Notify(string tag, int id, Notification notification) => Shown[id] = notification;

        public void Cancel(int id) => Shown.Remove(id);

        public void CancelAll() => Shown.Clear();

        /// <summary>
        /// Always true here, whatever the user has set.
        /// </summary>
        public bool AreNotificationsEnabled() => true;
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 1073741824,
        NoCreate = 536870912,
        CancelCurrent = 268435456,
        UpdateCurrent = 134217728,
        Immutable = 67108864,
        Mutable = 33554432,
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        private PendingIntent(Context context, Intent intent, bool activity)
        {
            Context = context;
            Intent = intent;
            IsActivity = activity;
        }

        public Context Context { get; }

        public Intent Intent { get; }

        public bool IsActivity { get; }

        /// <summary>
        /// The request code and flags are ignored and each call makes a new object; Android returns
        /// the same pending intent for an equal intent and code, and NoCreate gives null when none
        /// exists.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, true);

        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, false);

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, false);

        public void Send()
        {
            if (IsActivity)
            {
                Context.StartActivity(Intent);
            }
            else
            {
                // A pending intent from GetService is sent as a broadcast here; Android starts the
                // service.
                Context.SendBroadcast(Intent);
            }
        }
    }

    public class ActivityManager : Java.Lang.Object
    {
        public bool IsLowRamDevice => false;

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public Importance Importance { get; set; }
        }

        /// <summary>
        /// Always Foreground here, even while the app is in the background.
        /// </summary>
        public static void GetMyMemoryState(RunningAppProcessInfo outState) => outState.Importance = Importance.Foreground;

        public enum Importance
        {
            Foreground = 100,
            Visible = 200,
            Service = 300,
            Background = 400,
        }
    }

    public class AlarmManager : Java.Lang.Object
    {
        /// <summary>
        /// The alarm is dropped, so its pending intent is never sent; Android sends it at the
        /// trigger time.
        /// </summary>
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
        }

        public void Cancel(PendingIntent operation)
        {
        }
    }

    public enum AlarmType
    {
        RtcWakeup = 0,
        Rtc = 1,
        ElapsedRealtimeWakeup = 2,
        ElapsedRealtime = 3,
    }
}
