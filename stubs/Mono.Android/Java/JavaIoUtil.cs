// Stand-in for Mono.Android's Java.IO, Java.Util, Java.Util.Concurrent, Java.Nio and Java.Text
// namespaces: files over the host's file system, collections helpers, locales, byte buffers and
// number formats, as the app calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Runtime;

namespace Java.IO
{
    public partial class File : Java.Lang.Object
    {
        private readonly string _path;

        public File(string pathname)
        {
            _path = pathname;
        }

        public File(string parent, string child)
        {
            _path = System.IO.Path.Combine(parent ?? "", child);
        }

        public File(File parent, string child)
            : this(parent?.AbsolutePath, child)
        {
        }

        public string Path => _path;

        public string AbsolutePath => System.IO.Path.GetFullPath(_path);

        /// <summary>
        /// Java's canonical path also resolves symbolic links, but this stub returns the absolute
        /// path unchanged.
        /// </summary>
        public string CanonicalPath => AbsolutePath;

        public File AbsoluteFile => new File(AbsolutePath);

        public string Name => System.IO.Path.GetFileName(_path.TrimEnd('/'));

        public string Parent => System.IO.Path.GetDirectoryName(AbsolutePath);

        public File ParentFile => Parent == null ? null : new File(Parent);

        public bool Exists() => System.IO.File.Exists(_path) || System.IO.Directory.Exists(_path);

        public bool IsDirectory => System.IO.Directory.Exists(_path);

        public bool IsFile => System.IO.File.Exists(_path);

        public long Length() => IsFile ? new System.IO.FileInfo(_path).Length : 0;

        public long LastModified() => Exists() ? new DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(_path)).ToUnixTimeMilliseconds() : 0;

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent directories, so this stub's
        /// Mkdir succeeds where Java's mkdir would return false.
        /// </summary>
        public bool Mkdir()
        {
            if (Exists())
            {
                return false;
            }
            System.IO.Directory.CreateDirectory(_path);
            return true;
        }

        public bool Mkdirs() => Mkdir();

        public bool CreateNewFile()
        {
            if (Exists())
            {
                return false;
            }
            System.IO.File.Create(_path).Dispose();
            return true;
        }

        /// <summary>
        /// Directory.Delete throws on a non-empty directory, whereas Java's delete returns false.
        /// </summary>
        public bool Delete()
        {
            if (IsFile)
            {
                System.IO.File.Delete(_path);
                return true;
            }
            if (IsDirectory)
            {
                System.IO.Directory.Delete(_path);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empty body in this stub, so nothing is deleted on exit, unlike Java, which deletes the
        /// file when the VM terminates.
        /// </summary>
        public void DeleteOnExit()
        {
        }

        /// <summary>
        /// Always returns true, and a failed move throws an exception instead of returning false as
        /// Java's renameTo does.
        /// </summary>
        public bool RenameTo(File dest)
        {
            System.IO.File.Move(_path, dest._path);
            return true;
        }

        public File[] ListFiles() => IsDirectory ? System.IO.Directory.GetFileSystemEntries(_path).Select(p => new File(p)).ToArray() : null;

        public string[] List() => IsDirectory ? System.IO.Directory.GetFileSystemEntries(_path).Select(System.IO.Path.GetFileName).ToArray() : null;

        public bool CanRead() => Exists();

        /// <summary>
        /// Fixed true in this stub, whereas Java returns false for a missing or read-only file.
        /// </summary>
        public bool CanWrite() => true;

        public static File CreateTempFile(string prefix, string suffix) => CreateTempFile(prefix, suffix, null);

        public static File CreateTempFile(string prefix, string suffix, File directory)
        {
            var dir = directory?.AbsolutePath ?? System.IO.Path.GetTempPath();
            System.IO.Directory.CreateDirectory(dir);
            var path = System.IO.Path.Combine(dir, prefix + Guid.NewGuid().ToString("N").Substring(0, 12) + (suffix ?? ".tmp"));
            System.IO.File.Create(path).Dispose();
            return new File(path);
        }

        public override string ToString() => _path;

        public override bool Equals(object obj) => obj is File other && other.AbsolutePath == AbsolutePath;

        public override int GetHashCode() => AbsolutePath.GetHashCode();
    }

    [Register("java/io/IOException", DoNotGenerateAcw = true)]
    public class IOException : Java.Lang.Exception
    {
        public IOException()
        {
        }

        public IOException(string message)
            : base(message)
        {
        }

        public IOException(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }

    [Register("java/io/FileNotFoundException", DoNotGenerateAcw = true)]
    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message)
            : base(message)
        {
        }

        public FileNotFoundException(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }

    public class FileOutputStream : System.IO.FileStream
    {
        public FileOutputStream(File file)
            : base(file.AbsolutePath, System.IO.FileMode.Create)
        {
        }

        public FileOutputStream(string path)
            : base(path, System.IO.FileMode.Create)
        {
        }
    }

    public partial class FileInputStream : System.IO.FileStream
    {
        public FileInputStream(File file)
            : base(file.AbsolutePath, System.IO.FileMode.Open, System.IO.FileAccess.Read)
        {
        }
    }
}

namespace Java.Util
{
    public interface IComparator : IJavaObject
    {
        int Compare(Java.Lang.Object o1, Java.Lang.Object o2);
    }

    public static class Collections
    {
        public static ICollection Singleton(Java.Lang.Object o) => new Android.Runtime.JavaList(new[] { o });

        public static Java.Lang.Object Min(ICollection coll, IComparator comp)
            => coll.Cast<Java.Lang.Object>().Aggregate((a, b) => comp.Compare(a, b) <= 0 ? a : b);

        public static Java.Lang.Object Max(ICollection coll, IComparator comp)
            => coll.Cast<Java.Lang.Object>().Aggregate((a, b) => comp.Compare(a, b) >= 0 ? a : b);

        /// <summary>
        /// List.Sort is unstable, so equal elements may be reordered, unlike Java's
        /// Collections.sort, which is stable.
        /// </summary>
        public static void Sort(IList list, IComparator comp)
        {
            var sorted = list.Cast<Java.Lang.Object>().ToList();
            sorted.Sort((a, b) => comp.Compare(a, b));
            for (var i = 0; i < sorted.Count; i++)
            {
                list[i] = sorted[i];
            }
        }
    }

    public sealed class Locale : Java.Lang.Object
    {
        private readonly CultureInfo _culture;

        public Locale(string language)
            : this(language, "")
        {
        }

        public Locale(string language, string country)
        {
            Language = language ?? "";
            Country = country ?? "";
            try
            {
                _culture = new CultureInfo(Country.Length > 0 ? Language + "-" + Country : Language);
            }
            catch (CultureNotFoundException)
            {
                _culture = CultureInfo.InvariantCulture;
            }
        }

        public static Locale Default
        {
            get => _default ??= new Locale(CultureInfo.CurrentCulture.TwoLetterISOLanguageName, new RegionInfo(CultureInfo.CurrentCulture.Name.Length > 0 ? CultureInfo.CurrentCulture.Name : "en-US").TwoLetterISORegionName);
            set => _default = value;
        }

        private static Locale _default;

        public static Locale English { get; } = new Locale("en");

        public static Locale Us { get; } = new Locale("en", "US");

        public string Language { get; }

        public string Country { get; }

        public string DisplayLanguage => _culture.DisplayName;

        public static Locale ForLanguageTag(string tag)
        {
            var parts = tag.Split('-', '_');
            return new Locale(parts[0], parts.Length > 1 ? parts[1] : "");
        }

        public string ToLanguageTag() => Country.Length > 0 ? Language + "-" + Country : Language;

        public override string ToString() => Country.Length > 0 ? Language + "_" + Country : Language;
    }

    public class Date : Java.Lang.Object
    {
        public Date()
            : this(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())
        {
        }

        public Date(long date)
        {
            Time = date;
        }

        public long Time { get; set; }
    }

    public class Timer : Java.Lang.Object
    {
        private readonly List<System.Threading.Timer> _timers = new List<System.Threading.Timer>();

        /// <summary>
        /// Each task gets its own System.Threading.Timer on the thread pool, so tasks can overlap,
        /// unlike Java's Timer, which runs them one at a time on a single thread.
        /// </summary>
        public void Schedule(TimerTask task, long delay) => _timers.Add(new System.Threading.Timer(_ => task.Run(), null, delay, System.Threading.Timeout.Infinite));

        public void ScheduleAtFixedRate(TimerTask task, long delay, long period) => _timers.Add(new System.Threading.Timer(_ => task.Run(), null, delay, period));

        public void Cancel()
        {
            foreach (var timer in _timers)
            {
                timer.Dispose();
            }
            _timers.Clear();
        }
    }

    public abstract class TimerTask : Java.Lang.Object, Java.Lang.IRunnable
    {
        public abstract void Run();

        /// <summary>
        /// Fixed true in this stub, and scheduled runs keep firing, whereas Java's TimerTask.cancel
        /// stops future executions.
        /// </summary>
        public bool Cancel() => true;
    }

    public sealed class UUID : Java.Lang.Object
    {
        private readonly Guid _value;

        private UUID(Guid value)
        {
            _value = value;
        }

        public static UUID RandomUUID() => new UUID(Guid.NewGuid());

        public override string ToString() => _value.ToString();
    }
}

namespace Java.Util.Concurrent
{
    public enum TimeUnitKind
    {
    }

    public sealed class TimeUnit : Java.Lang.Object
    {
        private readonly long _millis;

        private TimeUnit(long millis)
        {
            _millis = millis;
        }

        public static TimeUnit Milliseconds { get; } = new TimeUnit(1);

        public static TimeUnit Seconds { get; } = new TimeUnit(1000);

        public static TimeUnit Minutes { get; } = new TimeUnit(60000);

        public static TimeUnit Hours { get; } = new TimeUnit(3600000);

        public static TimeUnit Days { get; } = new TimeUnit(86400000);

        public long ToMillis(long duration) => duration * _millis;

        public long ToSeconds(long duration) => duration * _millis / 1000;

        public long ToMinutes(long duration) => duration * _millis / 60000;
    }

    public interface IExecutor : IJavaObject
    {
        void Execute(Java.Lang.IRunnable command);
    }

    public static class Executors
    {
        /// <summary>
        /// Both factories ignore their arguments and return an executor that runs each command
        /// independently on the thread pool, so a single-thread executor gives no ordering. Its
        /// Shutdown does nothing.
        /// </summary>
        public static IExecutorService NewSingleThreadExecutor() => new ThreadPoolExecutor();

        public static IExecutorService NewFixedThreadPool(int count) => new ThreadPoolExecutor();
    }

    public interface IExecutorService : IExecutor
    {
        void Shutdown();
    }

    internal sealed class ThreadPoolExecutor : Java.Lang.Object, IExecutorService
    {
        public void Execute(Java.Lang.IRunnable command) => System.Threading.Tasks.Task.Run(command.Run);

        public void Shutdown()
        {
        }
    }

    public class Semaphore : Java.Lang.Object
    {
        private readonly System.Threading.SemaphoreSlim _semaphore;

        public Semaphore(int permits)
        {
            _semaphore = new System.Threading.SemaphoreSlim(permits);
        }

        public void Acquire() => _semaphore.Wait();

        public bool TryAcquire(long timeout, TimeUnit unit) => _semaphore.Wait(TimeSpan.FromMilliseconds(unit.ToMillis(timeout)));

        public void Release() => _semaphore.Release();
    }
}

namespace Java.Nio
{
    public abstract class Buffer : Java.Lang.Object
    {
        public abstract int Capacity();

        public abstract int Remaining();
    }

    public class ByteBuffer : Buffer
    {
        private readonly byte[] _data;
        private int _position;

        private ByteBuffer(byte[] data)
        {
            _data = data;
        }

        public static ByteBuffer Allocate(int capacity) => new ByteBuffer(new byte[capacity]);

        public static ByteBuffer AllocateDirect(int capacity) => Allocate(capacity);

        public static ByteBuffer Wrap(byte[] array) => new ByteBuffer(array);

        public override int Capacity() => _data.Length;

        public override int Remaining() => _data.Length - _position;

        public ByteBuffer Get(byte[] dst)
        {
            Array.Copy(_data, _position, dst, 0, dst.Length);
            _position += dst.Length;
            return this;
        }

        public ByteBuffer Put(byte[] src)
        {
            Array.Copy(src, 0, _data, _position, src.Length);
            _position += src.Length;
            return this;
        }

        public ByteBuffer Rewind()
        {
            _position = 0;
            return this;
        }

        public byte[] ToArray() => _data;
    }
}

namespace Java.Text
{
    public class NumberFormat : Java.Lang.Object
    {
        public static NumberFormat Instance => new NumberFormat();

        /// <summary>
        /// Returns a plain formatter in this stub, so values are not multiplied by 100 or given a
        /// percent sign as Java's percent instance does.
        /// </summary>
        public static NumberFormat PercentInstance => new NumberFormat();

        public string Format(double number) => number.ToString(CultureInfo.CurrentCulture);
    }

    public class DecimalFormat : NumberFormat
    {
        private readonly string _pattern;

        public DecimalFormat(string pattern)
        {
            _pattern = pattern;
        }

        public new string Format(double number) => number.ToString(_pattern.Replace("#,##", "#,##"), CultureInfo.CurrentCulture);
    }

    public class SimpleDateFormat : Java.Lang.Object
    {
        private readonly string _pattern;

        public SimpleDateFormat(string pattern)
        {
            _pattern = pattern;
        }

        /// <summary>
        /// The locale argument is ignored in this stub, whereas Java uses it for month and day
        /// names.
        /// </summary>
        public SimpleDateFormat(string pattern, Java.Util.Locale locale)
            : this(pattern)
        {
        }

        public string Format(Java.Util.Date date) => DateTimeOffset.FromUnixTimeMilliseconds(date.Time).LocalDateTime.ToString(_pattern.Replace("S", "f"), CultureInfo.InvariantCulture);
    }
}
