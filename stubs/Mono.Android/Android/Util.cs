// Stand-in for Mono.Android's Android.Util namespace: logging to the console, display metrics,
// typed values and dimension conversion, attribute sets, sizes and sparse arrays.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }

        string GetAttributeName(int index);

        string GetAttributeValue(int index);

        string GetAttributeValue(string namespaceUri, string name);

        bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);

        int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue);

        int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue);
    }

    public enum LogPriority
    {
        Verbose = 2,
        Debug = 3,
        Info = 4,
        Warn = 5,
        Error = 6,
        Assert = 7,
    }

    public static class Log
    {
        /// <summary>
        /// Writes to standard error instead of the system log and returns 0, unlike Android, which
        /// returns the number of bytes written.
        /// </summary>
        private static int Write(string level, string tag, string msg)
        {
            Console.Error.WriteLine(level + "/" + tag + ": " + msg);
            return 0;
        }

        public static int Debug(string tag, string msg) => Write("D", tag, msg);

        public static int Info(string tag, string msg) => Write("I", tag, msg);

        public static int Warn(string tag, string msg) => Write("W", tag, msg);

        public static int Error(string tag, string msg) => Write("E", tag, msg);

        public static int Verbose(string tag, string msg) => Write("V", tag, msg);

        public static int Wtf(string tag, string msg) => Write("F", tag, msg);

        public static int Debug(string tag, string format, params object[] args) => Write("D", tag, string.Format(format, args));

        public static int Info(string tag, string format, params object[] args) => Write("I", tag, string.Format(format, args));

        public static int Warn(string tag, string format, params object[] args) => Write("W", tag, string.Format(format, args));

        public static int Error(string tag, string format, params object[] args) => Write("E", tag, string.Format(format, args));

        public static int Error(string tag, Java.Lang.Throwable tr, string msg) => Write("E", tag, msg + " " + tr);

        public static int WriteLine(LogPriority priority, string tag, string msg) => Write(priority.ToString().Substring(0, 1), tag, msg);

        /// <summary>
        /// Always true here, unlike Android, where a tag by default logs only Info and above.
        /// </summary>
        public static bool IsLoggable(string tag, LogPriority level) => true;
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; } = 1080;

        public int HeightPixels { get; set; } = 1920;

        public float Density { get; set; } = 2f;

        public DisplayMetricsDensity DensityDpi { get; set; } = DisplayMetricsDensity.Xhigh;

        public float ScaledDensity { get; set; } = 2f;

        public float Xdpi { get; set; } = 320f;

        public float Ydpi { get; set; } = 320f;
    }

    public enum DisplayMetricsDensity
    {
        Low = 120,
        Medium = 160,
        Default = 160,
        High = 240,
        Xhigh = 320,
        Xxhigh = 480,
        Xxxhigh = 640,
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }

    public class TypedValue : Java.Lang.Object
    {
        public int Data { get; set; }

        public int ResourceId { get; set; }

        public DataType Type { get; set; }

        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip:
                    return value * metrics.Density;
                case ComplexUnitType.Sp:
                    return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt:
                    return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In:
                    return value * metrics.Xdpi;
                case ComplexUnitType.Mm:
                    return value * metrics.Xdpi / 25.4f;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Returns the packed data unchanged, unlike Android, which decodes its unit and value into
        /// whole pixels.
        /// </summary>
        public static int ComplexToDimensionPixelSize(int data, DisplayMetrics metrics) => data;
    }

    public enum DataType
    {
        Null = 0,
        Reference = 1,
        String = 3,
        Float = 4,
        Dimension = 5,
        IntDec = 16,
        IntColorArgb8 = 28,
    }

    public sealed class Size : Java.Lang.Object
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        public override string ToString() => Width + "x" + Height;
    }

    public class SparseArray : Java.Lang.Object
    {
        private readonly SortedDictionary<int, Java.Lang.Object> _values = new SortedDictionary<int, Java.Lang.Object>();

        public int Size() => _values.Count;

        public void Put(int key, Java.Lang.Object value) => _values[key] = value;

        public void Append(int key, Java.Lang.Object value) => _values[key] = value;

        public Java.Lang.Object Get(int key) => _values.TryGetValue(key, out var value) ? value : null;

        public int KeyAt(int index) => new List<int>(_values.Keys)[index];

        public Java.Lang.Object ValueAt(int index) => new List<Java.Lang.Object>(_values.Values)[index];

        public void Remove(int key) => _values.Remove(key);

        public void Clear() => _values.Clear();
    }

    public partial class SparseIntArray : Java.Lang.Object
    {
        private readonly SortedDictionary<int, int> _values = new SortedDictionary<int, int>();

        public void Put(int key, int value) => _values[key] = value;

        public int Get(int key) => _values.TryGetValue(key, out var value) ? value : 0;

        public int Size() => _values.Count;
    }

    public class Base64 : Java.Lang.Object
    {
        public const int Default = 0;
        public const int NoWrap = 2;

        /// <summary>
        /// The flags are ignored, so output never has line breaks and is never made URL-safe,
        /// unlike Android's Default mode, which wraps lines.
        /// </summary>
        public static string EncodeToString(byte[] input, Base64Flags flags) => Convert.ToBase64String(input);

        /// <summary>
        /// The flags are ignored here, so URL-safe input is not accepted as Android would accept
        /// it.
        /// </summary>
        public static byte[] Decode(string str, Base64Flags flags) => Convert.FromBase64String(str);
    }

    [Flags]
    public enum Base64Flags
    {
        Default = 0,
        NoPadding = 1,
        NoWrap = 2,
        Crlf = 4,
        UrlSafe = 8,
    }

    public class Property : Java.Lang.Object
    {
        protected Property(Type type, string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public sealed class Pair : Java.Lang.Object
    {
        public Pair(Java.Lang.Object first, Java.Lang.Object second)
        {
            First = first;
            Second = second;
        }

        public Java.Lang.Object First { get; }

        public Java.Lang.Object Second { get; }
    }
}
