// Stand-in for Mono.Android's Android.Content namespace: contexts (which hand activity starts,
// services and broadcasts to the host), intents, shared preferences kept in memory, dialogs'
// interfaces, broadcast receivers, and the PM and Res sub-namespaces.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract partial class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string AlarmService = "alarm";
        public const string AudioService = "audio";
        public const string CameraService = "camera";
        public const string ClipboardService = "clipboard";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string LocationService = "location";
        public const string NotificationService = "notification";
        public const string PowerService = "power";
        public const string SensorService = "sensor";
        public const string TelephonyService = "phone";
        public const string VibratorService = "vibrator";
        public const string WindowService = "window";

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public virtual Context ApplicationContext => AndroidHost.Application ?? this;

        public virtual Resources Resources => AndroidHost.Resources;

        public virtual AssetManager Assets => AndroidHost.Assets;

        public virtual string PackageName => AndroidHost.PackageName;

        public virtual PackageManager PackageManager => AndroidHost.PackageManager;

        public virtual ContentResolver ContentResolver => AndroidHost.ContentResolver;

        public virtual Resources.Theme Theme => new Resources.Theme();

        public virtual Java.IO.File FilesDir => new Java.IO.File(AndroidHost.StorageDirectory("files"));

        public virtual Java.IO.File CacheDir => new Java.IO.File(AndroidHost.StorageDirectory("cache"));

        public virtual Java.IO.File ExternalCacheDir => new Java.IO.File(AndroidHost.StorageDirectory("external/cache"));

        public virtual Java.IO.File GetExternalFilesDir(string type) => new Java.IO.File(AndroidHost.StorageDirectory("external/files" + (type == null ? "" : "/" + type)));

        public virtual Java.IO.File GetDir(string name, FileCreationMode mode) => new Java.IO.File(AndroidHost.StorageDirectory("app_" + name));

        public virtual string GetString(int resId) => Resources.GetString(resId);

        public virtual string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public virtual Java.Lang.Object GetSystemService(string name) => AndroidHost.GetSystemService(this, name);

        /// <summary>
        /// Ignores mode and keeps values only in memory for the process, unlike Android, which
        /// persists each named file to storage.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

        public virtual void StartActivity(Intent intent) => AndroidHost.StartActivity(this, intent, -1, null);

        public virtual void StartActivity(Intent intent, Bundle options) => AndroidHost.StartActivity(this, intent, -1, options);

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public virtual ComponentName StartService(Intent service) => AndroidHost.StartService(this, service);

        /// <summary>
        /// Handled exactly like StartService here, unlike Android, which expects the started
        /// service to call StartForeground within a time limit.
        /// </summary>
        public virtual ComponentName StartForegroundService(Intent service) => AndroidHost.StartService(this, service);

        public virtual bool StopService(Intent service) => AndroidHost.StopService(service);

        public virtual void SendBroadcast(Intent intent) => AndroidHost.SendBroadcast(this, intent);

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => AndroidHost.RegisterReceiver(receiver, filter);

        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => AndroidHost.UnregisterReceiver(receiver);

        public virtual Permission CheckSelfPermission(string permission) => AndroidHost.CheckPermission(permission);

        public Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs) => new TypedArray(set, attrs);

        /// <summary>
        /// Ignores defStyleAttr, defStyleRes and the context's theme, unlike Android, which
        /// resolves unset attributes through them.
        /// </summary>
        public Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(set, attrs);
    }

    public class ContextWrapper : Context
    {
        private Context _base;

        public ContextWrapper(Context baseContext)
        {
            _base = baseContext;
        }

        protected ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Context BaseContext => _base;

        protected virtual void AttachBaseContext(Context @base)
        {
            _base = @base;
        }
    }

    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768,
        MultiProcess = 4,
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 67108864,
        ClearTask = 32768,
        NewTask = 268435456,
        NoHistory = 1073741824,
        SingleTop = 536870912,
        ReorderToFront = 131072,
        NoAnimation = 65536,
        GrantReadUriPermission = 1,
        GrantWriteUriPermission = 2,
        ExcludeFromRecents = 8388608,
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string packageName, string className)
        {
            PackageName = packageName;
            ClassName = className;
        }

        public ComponentName(Context context, Java.Lang.Class cls)
            : this(context?.PackageName, cls.Name)
        {
        }

        public ComponentName(Context context, Type type)
            : this(context?.PackageName, type.FullName)
        {
            Type = type;
        }

        public string PackageName { get; }

        public string ClassName { get; }

        internal Type Type { get; }
    }

    /// <summary>An intent: action, data, component, flags and extras.</summary>
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryHome = "android.intent.category.HOME";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraStream = "android.intent.extra.STREAM";

        private readonly Bundle _extras = new Bundle();
        private readonly List<string> _categories = new List<string>();

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            Component = new ComponentName(packageContext, type);
        }

        public Intent(Context packageContext, Java.Lang.Class type)
        {
            Component = new ComponentName(packageContext, type);
        }

        public Intent(Intent other)
        {
            if (other != null)
            {
                Action = other.Action;
                Data = other.Data;
                Type = other.Type;
                Component = other.Component;
                Flags = other.Flags;
                _extras.PutAll(other._extras);
                _categories.AddRange(other._categories);
            }
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string Type { get; set; }

        public ComponentName Component { get; set; }

        public ActivityFlags Flags { get; set; }

        public Bundle Extras => _extras;

        public ICollection<string> Categories => _categories;

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent AddCategory(string category)
        {
            _categories.Add(category);
            return this;
        }

        public Intent SetClass(Context packageContext, Type type)
        {
            Component = new ComponentName(packageContext, type);
            return this;
        }

        /// <summary>
        /// Ignores packageName and returns the intent unchanged, unlike Android, which limits
        /// resolution to that package.
        /// </summary>
        public Intent SetPackage(string packageName) => this;

        public Intent PutExtra(string name, string value)
        {
            _extras.PutString(name, value);
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            _extras.PutInt(name, value);
            return this;
        }

        public Intent PutExtra(string name, long value)
        {
            _extras.PutLong(name, value);
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            _extras.PutBoolean(name, value);
            return this;
        }

        public Intent PutExtra(string name, double value)
        {
            _extras.PutDouble(name, value);
            return this;
        }

        public Intent PutExtra(string name, Bundle value)
        {
            _extras.PutBundle(name, value);
            return this;
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            _extras.PutParcelable(name, value);
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            _extras.PutStringArrayList(name, value);
            return this;
        }

        public Intent PutExtras(Bundle extras)
        {
            _extras.PutAll(extras);
            return this;
        }

        public bool HasExtra(string name) => _extras.ContainsKey(name);

        public string GetStringExtra(string name) => _extras.GetString(name);

        public int GetIntExtra(string name, int defaultValue) => _extras.GetInt(name, defaultValue);

        public long GetLongExtra(string name, long defaultValue) => _extras.ContainsKey(name) ? _extras.GetLong(name) : defaultValue;

        public bool GetBooleanExtra(string name, bool defaultValue) => _extras.GetBoolean(name, defaultValue);

        public Bundle GetBundleExtra(string name) => _extras.GetBundle(name);

        public Java.Lang.Object GetParcelableExtra(string name) => _extras.GetParcelable(name);

        /// <summary>
        /// Returns target itself and drops the title, unlike Android, which wraps target in a new
        /// chooser intent.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => target;

        public static Intent CreateChooser(Intent target, Java.Lang.ICharSequence title) => target;

        /// <summary>
        /// Returns the explicit component, or null for an implicit intent, without consulting pm,
        /// unlike Android, which resolves implicit intents and gives null when nothing matches.
        /// </summary>
        public ComponentName ResolveActivity(PackageManager pm) => Component;
    }

    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> _actions = new List<string>();

        public IntentFilter()
        {
        }

        public IntentFilter(string action)
        {
            _actions.Add(action);
        }

        public void AddAction(string action) => _actions.Add(action);

        public bool HasAction(string action) => _actions.Contains(action);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class ContentResolver : Java.Lang.Object
    {
        /// <summary>
        /// Opens uri.Path as a local file, unlike Android, which goes through the content provider
        /// or scheme behind the URI.
        /// </summary>
        public System.IO.Stream OpenInputStream(Android.Net.Uri uri) => System.IO.File.OpenRead(uri.Path);

        public System.IO.Stream OpenOutputStream(Android.Net.Uri uri) => System.IO.File.Create(uri.Path);

        /// <summary>
        /// Always null here, unlike Android, which asks the provider for the MIME type.
        /// </summary>
        public string GetType(Android.Net.Uri uri) => null;

        /// <summary>
        /// Always null here, unlike Android, which returns the provider's cursor.
        /// </summary>
        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => null;
    }

    public interface ISharedPreferences : IJavaObject
    {
        IDictionary<string, object> All { get; }

        bool Contains(string key);

        string GetString(string key, string defValue);

        int GetInt(string key, int defValue);

        long GetLong(string key, long defValue);

        bool GetBoolean(string key, bool defValue);

        float GetFloat(string key, float defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor PutInt(string key, int value);

        ISharedPreferencesEditor PutLong(string key, long value);

        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutFloat(string key, float value);

        ISharedPreferencesEditor Remove(string key);

        ISharedPreferencesEditor Clear();

        bool Commit();

        void Apply();
    }

    /// <summary>Shared preferences kept in memory for the host's life.</summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> All_ = new Dictionary<string, SharedPreferences>();
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal static SharedPreferences Get(string name)
        {
            lock (All_)
            {
                if (!All_.TryGetValue(name ?? "", out var prefs))
                {
                    All_[name ?? ""] = prefs = new SharedPreferences();
                }
                return prefs;
            }
        }

        public IDictionary<string, object> All
        {
            get
            {
                lock (_values)
                {
                    return new Dictionary<string, object>(_values);
                }
            }
        }

        public bool Contains(string key)
        {
            lock (_values)
            {
                return _values.ContainsKey(key);
            }
        }

        private T Get<T>(string key, T fallback)
        {
            lock (_values)
            {
                return _values.TryGetValue(key, out var value) && value is T typed ? typed : fallback;
            }
        }

        public string GetString(string key, string defValue) => Get(key, defValue);

        public int GetInt(string key, int defValue) => Get(key, defValue);

        public long GetLong(string key, long defValue) => Get(key, defValue);

        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

        public float GetFloat(string key, float defValue) => Get(key, defValue);

        public ISharedPreferencesEditor Edit() => new Editor(this);

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences _owner;
            private readonly List<Action<Dictionary<string, object>>> _changes = new List<Action<Dictionary<string, object>>>();

            internal Editor(SharedPreferences owner)
            {
                _owner = owner;
            }

            private ISharedPreferencesEditor Put(string key, object value)
            {
                _changes.Add(values => values[key] = value);
                return this;
            }

            public ISharedPreferencesEditor PutString(string key, string value) => value == null ? Remove(key) : Put(key, value);

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);

            public ISharedPreferencesEditor Remove(string key)
            {
                _changes.Add(values => values.Remove(key));
                return this;
            }

            public ISharedPreferencesEditor Clear()
            {
                _changes.Add(values => values.Clear());
                return this;
            }

            /// <summary>
            /// Replays changes in call order, so a Clear after a Put also removes that Put, unlike
            /// Android, which applies Clear first on commit; returns true without any storage
            /// write, where Android can return false.
            /// </summary>
            public bool Commit()
            {
                lock (_owner._values)
                {
                    foreach (var change in _changes)
                    {
                        change(_owner._values);
                    }
                }
                _changes.Clear();
                return true;
            }

            public void Apply() => Commit();
        }
    }

    public interface IDialogInterface : IJavaObject
    {
        void Dismiss();

        void Cancel();
    }

    public interface IDialogInterfaceOnClickListener : IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        Sensor = 4,
        Nosensor = 5,
        SensorPortrait = 7,
        Locked = 14,
        FullSensor = 10,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024,
        KeyboardHidden = 32,
        Keyboard = 16,
        Locale = 4,
        UiMode = 512,
        ScreenLayout = 256,
        SmallestScreenSize = 2048,
        LayoutDirection = 8192,
        FontScale = 1073741824,
        Density = 4096,
    }

    [Flags]
    public enum ForegroundService
    {
        None = 0,
        TypeDataSync = 1,
        TypeMediaPlayback = 2,
        TypeLocation = 8,
        TypeCamera = 64,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
        MetaData = 128,
        Permissions = 4096,
        MatchAll = 131072,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string VersionName { get; set; }

        public int VersionCode { get; set; }

        public long LongVersionCode => VersionCode;
    }

    public partial class ApplicationInfo : Java.Lang.Object
    {
        public Android.OS.Bundle MetaData { get; } = new Android.OS.Bundle();
    }

    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureCamera = "android.hardware.camera";
        public const string FeatureCameraAutofocus = "android.hardware.camera.autofocus";
        public const string FeatureCameraFlash = "android.hardware.camera.flash";

        /// <summary>
        /// Gives the host's version for any package name, unlike Android, which throws
        /// NameNotFoundException for a package that is not installed.
        /// </summary>
        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => new PackageInfo
        {
            PackageName = packageName,
            VersionName = AndroidHost.VersionName,
            VersionCode = AndroidHost.VersionCode,
        };

        /// <summary>
        /// Returns an empty ApplicationInfo for any name, unlike Android, which fills it from the
        /// package and throws for an unknown one.
        /// </summary>
        public virtual ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags) => new ApplicationInfo();

        /// <summary>
        /// Always false, unlike Android, which reports the device's actual features.
        /// </summary>
        public virtual bool HasSystemFeature(string name) => false;

        /// <summary>
        /// Always empty, unlike Android, which lists the matching activities.
        /// </summary>
        public virtual IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => new List<ResolveInfo>();

        /// <summary>
        /// Always null, unlike Android, which returns the package's launcher intent when it has
        /// one.
        /// </summary>
        public virtual Intent GetLaunchIntentForPackage(string packageName) => null;
    }

    public class ResolveInfo : Java.Lang.Object
    {
    }
}
