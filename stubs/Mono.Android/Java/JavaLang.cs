// Stand-in for Mono.Android's Java.Lang namespace: boxed values, strings, classes, enums, the
// exceptions and errors that the JNI layer and the app raise, Math, threads and runnables.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        internal Class(JavaClass javaClass)
            : base(JavaVm.Register(javaClass.ClassObject), JniHandleOwnership.DoNotTransfer)
        {
            JavaClass = javaClass;
        }

        internal JavaClass JavaClass { get; }

        public string Name => JavaClass.Name.Replace('/', '.');

        public string SimpleName => Name.Substring(Name.LastIndexOfAny(new[] { '.', '$' }) + 1);

        public static Class FromType(Type type) => new Class(JavaVm.ClassOf(type));

        public static Class ForName(string className) => new Class(JavaVm.FindClass(className.Replace('.', '/')));
    }

    [Register("java/lang/String", DoNotGenerateAcw = true)]
    public sealed partial class String : Object, ICharSequence
    {
        public String(string value)
            : base(JNIEnv.NewString(value), JniHandleOwnership.DoNotTransfer)
        {
        }

        public String(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public int Length() => ToString().Length;

        public char CharAt(int index) => ToString()[index];
    }

    public interface ICharSequence : IJavaObject
    {
        string ToString();
    }

    public abstract class Number : Object
    {
        public abstract int IntValue();

        public abstract long LongValue();

        public abstract double DoubleValue();

        public float FloatValue() => (float)DoubleValue();
    }

    [Register("java/lang/Integer", DoNotGenerateAcw = true)]
    public sealed class Integer : Number
    {
        private readonly int _value;

        public Integer(int value) => _value = value;

        public override int IntValue() => _value;

        public override long LongValue() => _value;

        public override double DoubleValue() => _value;

        /// <summary>
        /// Each call makes a new Integer, whereas Java's Integer.valueOf returns cached instances
        /// for -128 to 127, so two boxes of 5 are different references here; Equals still compares
        /// the values.
        /// </summary>
        public static Integer ValueOf(int value) => new Integer(value);

        public override string ToString() => _value.ToString();

        public override bool Equals(object obj) => obj is Integer other && other._value == _value;

        public override int GetHashCode() => _value;
    }

    [Register("java/lang/Long", DoNotGenerateAcw = true)]
    public sealed class Long : Number
    {
        private readonly long _value;

        public Long(long value) => _value = value;

        public override int IntValue() => (int)_value;

        public override long LongValue() => _value;

        public override double DoubleValue() => _value;

        public override string ToString() => _value.ToString();

        public static int Signum(long i) => System.Math.Sign(i);

        public override bool Equals(object obj) => obj is Long other && other._value == _value;

        public override int GetHashCode() => _value.GetHashCode();
    }

    [Register("java/lang/Double", DoNotGenerateAcw = true)]
    public sealed class Double : Number
    {
        private readonly double _value;

        public Double(double value) => _value = value;

        public override int IntValue() => (int)_value;

        public override long LongValue() => (long)_value;

        public override double DoubleValue() => _value;

        /// <summary>
        /// Whole numbers lose Java's trailing ".0": 1.0 gives "1" here but "1.0" from Java's
        /// Double.toString. Very large or small values follow .NET formatting, so 1e20 gives
        /// "1E+20" rather than "1.0E20".
        /// </summary>
        public override string ToString() => _value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// .NET double equality treats 0.0 and -0.0 as equal, while Java's Double.equals tells them
        /// apart; both treat NaN as equal to NaN.
        /// </summary>
        public override bool Equals(object obj) => obj is Double other && other._value.Equals(_value);

        public override int GetHashCode() => _value.GetHashCode();
    }

    [Register("java/lang/Boolean", DoNotGenerateAcw = true)]
    public sealed class Boolean : Object
    {
        private readonly bool _value;

        public Boolean(bool value) => _value = value;

        /// <summary>
        /// Both True and False build a new object on every read, unlike Java's single Boolean.TRUE
        /// and Boolean.FALSE constants, so references from two reads never match.
        /// </summary>
        public static Boolean True => new Boolean(true);

        public static Boolean False => new Boolean(false);

        public bool BooleanValue() => _value;

        public override string ToString() => _value ? "true" : "false";

        public override bool Equals(object obj) => obj is Boolean other && other._value == _value;

        public override int GetHashCode() => _value ? 1231 : 1237;
    }

    /// <summary>Base of the bound Java enums; their constants come from the Java class.</summary>
    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object, IComparable
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public string Name() => JavaVm.InstanceOf(this)?.Fields.TryGetValue("name", out var name) == true ? name as string : ToString();

        public int Ordinal() => JavaVm.InstanceOf(this)?.Fields.TryGetValue("ordinal", out var ordinal) == true ? (int)ordinal : 0;

        public int CompareTo(object obj) => Ordinal().CompareTo((obj as Enum)?.Ordinal() ?? 0);
    }

    public static class Math
    {
        public static double Pow(double x, double y) => System.Math.Pow(x, y);

        public static double Sqrt(double x) => System.Math.Sqrt(x);

        public static double Abs(double x) => System.Math.Abs(x);

        /// <summary>
        /// For int.MinValue, .NET Math.Abs throws OverflowException, whereas Java's Math.abs
        /// returns Integer.MIN_VALUE unchanged.
        /// </summary>
        public static int Abs(int x) => System.Math.Abs(x);

        public static int Max(int a, int b) => System.Math.Max(a, b);

        public static int Min(int a, int b) => System.Math.Min(a, b);

        public static long Round(double x) => (long)System.Math.Floor(x + 0.5);

        public static long Max(long a, long b) => System.Math.Max(a, b);

        public static double Max(double a, double b) => System.Math.Max(a, b);

        public static float Max(float a, float b) => System.Math.Max(a, b);

        public static double Min(double a, double b) => System.Math.Min(a, b);

        public static double ToDegrees(double angrad) => angrad * 180.0 / System.Math.PI;

        public static double ToRadians(double angdeg) => angdeg * System.Math.PI / 180.0;

        public static double Atan2(double y, double x) => System.Math.Atan2(y, x);

        public static double Sin(double a) => System.Math.Sin(a);

        public static double Cos(double a) => System.Math.Cos(a);

        public static double Floor(double a) => System.Math.Floor(a);

        public static double Ceil(double a) => System.Math.Ceiling(a);

        public static double Random() => System.Random.Shared.NextDouble();
    }

    [Register("java/lang/Exception", DoNotGenerateAcw = true)]
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, Throwable cause) : base(message, cause) { }
        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/RuntimeException", DoNotGenerateAcw = true)]
    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, Throwable cause) : base(message, cause) { }
        public RuntimeException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/ReflectiveOperationException", DoNotGenerateAcw = true)]
    public class ReflectiveOperationException : Exception
    {
        public ReflectiveOperationException(string message) : base(message) { }
        public ReflectiveOperationException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/ClassNotFoundException", DoNotGenerateAcw = true)]
    public class ClassNotFoundException : ReflectiveOperationException
    {
        public ClassNotFoundException(string message) : base(message) { }
        public ClassNotFoundException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
        public IllegalStateException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
        public IllegalArgumentException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/NullPointerException", DoNotGenerateAcw = true)]
    public class NullPointerException : RuntimeException
    {
        public NullPointerException(string message) : base(message) { }
        public NullPointerException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/Error", DoNotGenerateAcw = true)]
    public class Error : Throwable
    {
        public Error(string message) : base(message) { }
        public Error(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/LinkageError", DoNotGenerateAcw = true)]
    public class LinkageError : Error
    {
        public LinkageError(string message) : base(message) { }
        public LinkageError(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/NoClassDefFoundError", DoNotGenerateAcw = true)]
    public class NoClassDefFoundError : LinkageError
    {
        public NoClassDefFoundError(string message) : base(message) { }
        public NoClassDefFoundError(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/NoSuchMethodError", DoNotGenerateAcw = true)]
    public class NoSuchMethodError : LinkageError
    {
        public NoSuchMethodError(string message) : base(message) { }
        public NoSuchMethodError(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/NoSuchFieldError", DoNotGenerateAcw = true)]
    public class NoSuchFieldError : LinkageError
    {
        public NoSuchFieldError(string message) : base(message) { }
        public NoSuchFieldError(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}

namespace Java.Lang
{
    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public sealed class Runnable : Object, IRunnable
    {
        private readonly Action _action;

        public Runnable(Action action)
        {
            _action = action;
        }

        public void Run() => _action();
    }

    public class Thread : Object
    {
        private readonly System.Threading.Thread _thread;

        public Thread(Action action)
        {
            // Every thread here is a background thread that does not keep the process alive, while
            // a Java thread is a daemon only when its creator is one or setDaemon is called.
            _thread = new System.Threading.Thread(() => action()) { IsBackground = true };
        }

        public Thread(IRunnable runnable)
            : this(runnable.Run)
        {
        }

        public void Start() => _thread.Start();

        public void Join() => _thread.Join();

        public void Interrupt() => _thread.Interrupt();

        public static void Sleep(long millis) => System.Threading.Thread.Sleep((int)millis);

        /// <summary>
        /// This returns a new, never started wrapper around an empty action, not the calling
        /// thread, so Join or Interrupt on it never reach the caller.
        /// </summary>
        public static Thread CurrentThread() => new Thread(() => { });

        public static void SetDefaultUncaughtExceptionHandler(IUncaughtExceptionHandler handler) => DefaultHandler = handler;

        internal static IUncaughtExceptionHandler DefaultHandler { get; private set; }

        public interface IUncaughtExceptionHandler : IJavaObject
        {
            void UncaughtException(Thread t, Throwable e);
        }
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        public static long NanoTime() => System.Diagnostics.Stopwatch.GetTimestamp() * (1_000_000_000L / System.Diagnostics.Stopwatch.Frequency);

        /// <summary>
        /// This always returns null, whereas Java returns values for standard keys such as
        /// line.separator or os.name.
        /// </summary>
        public static string GetProperty(string key) => null;

        public static void Gc() => GC.Collect();
    }

    public class Character : Object
    {
        public static bool IsDigit(char c) => char.IsDigit(c);

        public static bool IsLetter(char c) => char.IsLetter(c);
    }

    /// <summary>
    /// Unlike Java's Float, no value equality or hash is defined, so two Float objects holding 1.5f
    /// are not Equal, and ToString drops Java's trailing ".0" as Double's does.
    /// </summary>
    public class Float : Number
    {
        private readonly float _value;

        public Float(float value) => _value = value;

        public override int IntValue() => (int)_value;

        public override long LongValue() => (long)_value;

        public override double DoubleValue() => _value;

        public override string ToString() => _value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    [Register("java/lang/UnsupportedOperationException", DoNotGenerateAcw = true)]
    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException(string message) : base(message) { }
        public UnsupportedOperationException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/InterruptedException", DoNotGenerateAcw = true)]
    public class InterruptedException : Exception
    {
        public InterruptedException(string message) : base(message) { }
        public InterruptedException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/SecurityException", DoNotGenerateAcw = true)]
    public class SecurityException : RuntimeException
    {
        public SecurityException(string message) : base(message) { }
        public SecurityException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/OutOfMemoryError", DoNotGenerateAcw = true)]
    public class OutOfMemoryError : Error
    {
        public OutOfMemoryError(string message) : base(message) { }
        public OutOfMemoryError(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}
