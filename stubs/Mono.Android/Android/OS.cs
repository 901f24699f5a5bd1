// Stand-in for Mono.Android's Android.OS namespace: bundles, the main looper (a thread of its own
// that runs posted actions in order), handlers, build and environment facts, processes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Base = 1,
        Kitkat = 19,
        Lollipop = 21,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
    }

    public static class Build
    {
        /// <summary>
        /// These device and version facts are fixed values here, unlike Android, which reports the
        /// device's own.
        /// </summary>
        public static string Manufacturer => "LorviNo";

        public static string Model => "Host";

        public static string Brand => "LorviNo";

        public static string Device => "host";

        public static string Product => "host";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.R;

            public static string Release => "11";
        }
    }

    public interface IParcelable : IJavaObject
    {
    }

    /// <summary>A key-value bundle, kept in a dictionary.</summary>
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public Bundle(Bundle other)
        {
            if (other != null)
            {
                foreach (var pair in other._values)
                {
                    _values[pair.Key] = pair.Value;
                }
            }
        }

        public ICollection<string> KeySet() => _values.Keys;

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public bool IsEmpty => _values.Count == 0;

        public int Size() => _values.Count;

        public void Remove(string key) => _values.Remove(key);

        public void Clear() => _values.Clear();

        public object Get(string key) => _values.TryGetValue(key, out var value) ? value : null;

        private T Get<T>(string key, T fallback) => _values.TryGetValue(key, out var value) && value is T typed ? typed : fallback;

        public void PutString(string key, string value) => _values[key] = value;

        public string GetString(string key) => Get<string>(key, null);

        public string GetString(string key, string defaultValue) => Get(key, defaultValue);

        public void PutInt(string key, int value) => _values[key] = value;

        public int GetInt(string key) => Get(key, 0);

        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);

        public void PutLong(string key, long value) => _values[key] = value;

        public long GetLong(string key) => Get(key, 0L);

        public void PutBoolean(string key, bool value) => _values[key] = value;

        public bool GetBoolean(string key) => Get(key, false);

        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);

        public void PutDouble(string key, double value) => _values[key] = value;

        public double GetDouble(string key) => Get(key, 0d);

        public void PutFloat(string key, float value) => _values[key] = value;

        public float GetFloat(string key) => Get(key, 0f);

        public void PutBundle(string key, Bundle value) => _values[key] = value;

        public Bundle GetBundle(string key) => Get<Bundle>(key, null);

        public void PutParcelable(string key, IParcelable value) => _values[key] = value;

        public Java.Lang.Object GetParcelable(string key) => Get<Java.Lang.Object>(key, null);

        public void PutStringArrayList(string key, IList<string> value) => _values[key] = value;

        public IList<string> GetStringArrayList(string key) => Get<IList<string>>(key, null);

        public void PutAll(Bundle bundle)
        {
            foreach (var pair in bundle._values)
            {
                _values[pair.Key] = pair.Value;
            }
        }
    }

    public sealed class Message : Java.Lang.Object
    {
        public int What { get; set; }

        public Java.Lang.Object Obj { get; set; }

        public int Arg1 { get; set; }

        public int Arg2 { get; set; }
    }

    /// <summary>A message loop on a thread. The main looper runs on its own thread, named "main",
    /// started when first asked for; actions posted to it run there one after another.</summary>
    public sealed partial class Looper : Java.Lang.Object
    {
        private static readonly object Gate = new object();
        private static Looper _main;
        [ThreadStatic] private static Looper _current;
        private readonly List<(DateTime Due, long Order, object Token, Action Action)> _queue = new List<(DateTime, long, object, Action)>();
        private long _order;
        private int _running;

        private Looper(Thread thread)
        {
            Thread = thread;
        }

        public Thread Thread { get; private set; }

        /// <summary>
        /// The main looper here runs on a background thread it starts on first use, not on the
        /// thread that started the app as in Android.
        /// </summary>
        public static Looper MainLooper
        {
            get
            {
                lock (Gate)
                {
                    if (_main == null)
                    {
                        var ready = new ManualResetEventSlim();
                        var thread = new Thread(() =>
                        {
                            _current = _main;
                            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(_main));
                            ready.Set();
                            _main.Loop();
                        })
                        { IsBackground = true, Name = "main" };
                        _main = new Looper(thread);
                        thread.Start();
                        ready.Wait();
                    }
                    return _main;
                }
            }
        }

        public static Looper MyLooper() => _current;

        public bool IsCurrentThread => Thread.CurrentThread == Thread;

        internal void Post(Action action, long delayMillis, object token)
        {
            lock (_queue)
            {
                _queue.Add((DateTime.UtcNow.AddMilliseconds(delayMillis), _order++, token, action));
                Monitor.PulseAll(_queue);
            }
        }

        internal void Remove(object token, Action action)
        {
            lock (_queue)
            {
                _queue.RemoveAll(m => (token == null || ReferenceEquals(m.Token, token)) && (action == null || m.Action == action));
            }
        }

        /// <summary>True while nothing is due and no action is running.</summary>
        public bool IsIdle
        {
            get
            {
                lock (_queue)
                {
                    return _running == 0 && !_queue.Exists(m => m.Due <= DateTime.UtcNow);
                }
            }
        }

        private void Loop()
        {
            while (true)
            {
                Action action;
                lock (_queue)
                {
                    while (true)
                    {
                        var now = DateTime.UtcNow;
                        var index = -1;
                        for (var i = 0; i < _queue.Count; i++)
                        {
                            if (_queue[i].Due <= now && (index < 0 || _queue[i].Due < _queue[index].Due
                                || _queue[i].Due == _queue[index].Due && _queue[i].Order < _queue[index].Order))
                            {
                                index = i;
                            }
                        }
                        if (index >= 0)
                        {
                            action = _queue[index].Action;
                            _queue.RemoveAt(index);
                            _running++;
                            break;
                        }
                        Monitor.Wait(_queue, 20);
                    }
                }
                try
                {
                    // An action that throws is reported to the host and the loop goes on, where on
                    // Android an uncaught exception on the main thread ends the process.
                    action();
                }
                catch (System.Exception e)
                {
                    AndroidHost.ReportUncaught(e);
                }
                finally
                {
                    lock (_queue)
                    {
                        _running--;
                    }
                }
            }
        }
    }

    public class Handler : Java.Lang.Object
    {
        private readonly Looper _looper;

        /// <summary>
        /// A thread without a looper gets the main looper here, where Android throws. A null looper
        /// also falls back to the main one, where Android fails.
        /// </summary>
        public Handler()
            : this(Looper.MyLooper() ?? Looper.MainLooper)
        {
        }

        public Handler(Looper looper)
        {
            _looper = looper ?? Looper.MainLooper;
        }

        public Looper Looper => _looper;

        public bool Post(Action action)
        {
            _looper.Post(action, 0, this);
            return true;
        }

        public bool Post(Java.Lang.IRunnable runnable) => Post(runnable.Run);

        public bool PostDelayed(Action action, long delayMillis)
        {
            _looper.Post(action, delayMillis, this);
            return true;
        }

        public bool PostDelayed(Java.Lang.IRunnable runnable, long delayMillis) => PostDelayed(runnable.Run, delayMillis);

        public void RemoveCallbacks(Action action) => _looper.Remove(this, action);

        /// <summary>
        /// The token is ignored here: every pending action of this handler is removed, where
        /// Android removes only messages whose object is that token unless it is null.
        /// </summary>
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => _looper.Remove(this, null);

        public bool SendMessage(Message message)
        {
            return Post(() => HandleMessage(message));
        }

        public bool SendEmptyMessage(int what) => SendMessage(new Message { What = what });

        public virtual void HandleMessage(Message msg)
        {
        }
    }

    public static class Environment
    {
        public static string DirectoryPictures => "Pictures";

        public static string DirectoryDcim => "DCIM";

        public static string DirectoryDownloads => "Download";

        public static string MediaMounted => "mounted";

        public static string ExternalStorageState => MediaMounted;

        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(AndroidHost.StorageDirectory("external"));

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(AndroidHost.StorageDirectory("external/" + type));
    }

    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;

        /// <summary>Ends the app's process: on the host, the app is torn down and the host told.</summary>
        public static void KillProcess(int pid) => AndroidHost.KillProcess();
    }

    public class CancellationSignal : Java.Lang.Object
    {
        /// <summary>
        /// Cancel does nothing here, where Android marks the signal canceled and calls its cancel
        /// listener.
        /// </summary>
        public void Cancel()
        {
        }
    }

    public class PowerManager : Java.Lang.Object
    {
        public bool IsInteractive => true;
    }

    public class Vibrator : Java.Lang.Object
    {
        public bool HasVibrator => false;

        public void Vibrate(long milliseconds)
        {
        }
    }

    public class VibrationEffect : Java.Lang.Object
    {
        public static VibrationEffect CreateOneShot(long milliseconds, int amplitude) => new VibrationEffect();
    }

    public sealed class StrictMode
    {
        public static void SetVmPolicy(VmPolicy policy)
        {
        }

        public sealed class VmPolicy : Java.Lang.Object
        {
            public sealed class Builder : Java.Lang.Object
            {
                public VmPolicy Build() => new VmPolicy();
            }
        }
    }
}
