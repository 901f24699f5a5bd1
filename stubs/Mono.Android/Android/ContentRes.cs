// Stand-in for Mono.Android's Android.Content.Res namespace: resources answered from the host's
// resource table (ids, names and values the app's resources define), configuration, colour
// state lists, assets read from the app's assets folder, typed attribute arrays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public static Resources System => AndroidHost.Resources;

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public Configuration Configuration { get; } = new Configuration();

        public virtual string GetString(int id) => AndroidHost.ResourceValue(id) as string ?? throw new NotFoundException("String resource ID #0x" + id.ToString("x"));

        public virtual string GetString(int id, params Java.Lang.Object[] formatArgs) => JavaFormat.Format(GetString(id), formatArgs);

        public virtual string[] GetStringArray(int id) => AndroidHost.ResourceValue(id) as string[] ?? new string[0];

        public virtual Java.Lang.ICharSequence GetText(int id) => new Java.Lang.String(GetString(id));

        public virtual string GetQuantityString(int id, int quantity, params Java.Lang.Object[] formatArgs) => JavaFormat.Format(GetString(id), formatArgs);

        public virtual int GetColor(int id) => AndroidHost.ResourceValue(id) is int color ? color : unchecked((int)0xFF000000);

        public virtual int GetColor(int id, Theme theme) => GetColor(id);

        public virtual ColorStateList GetColorStateList(int id) => ColorStateList.ValueOf(new Android.Graphics.Color(GetColor(id)));

        public virtual ColorStateList GetColorStateList(int id, Theme theme) => GetColorStateList(id);

        public virtual Drawable GetDrawable(int id) => AndroidHost.DrawableFor(id);

        public virtual Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);

        public virtual float GetDimension(int id) => AndroidHost.ResourceValue(id) is float value ? value : 0f;

        public virtual int GetDimensionPixelSize(int id) => (int)GetDimension(id);

        public virtual int GetDimensionPixelOffset(int id) => (int)GetDimension(id);

        public virtual int GetInteger(int id) => AndroidHost.ResourceValue(id) is int value ? value : 0;

        public virtual bool GetBoolean(int id) => AndroidHost.ResourceValue(id) is bool value && value;

        public virtual int GetIdentifier(string name, string defType, string defPackage) => AndroidHost.ResourceId(name, defType);

        public virtual string GetResourceName(int id) => AndroidHost.ResourceName(id);

        public virtual string GetResourceEntryName(int id) => AndroidHost.ResourceName(id)?.Split('/').Last();

        public virtual Stream OpenRawResource(int id) => AndroidHost.OpenRaw(id);

        public virtual void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message)
                : base(message)
            {
            }
        }

        public class Theme : Java.Lang.Object
        {
            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs) => false;

            public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(null);
        }
    }

    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2,
    }

    [Flags]
    public enum UiMode
    {
        NightNo = 16,
        NightYes = 32,
        NightMask = 48,
    }

    public class Configuration : Java.Lang.Object
    {
        public Configuration()
        {
        }

        public Configuration(Configuration other)
        {
            Locale = other?.Locale;
            Orientation = other?.Orientation ?? Orientation.Portrait;
        }

        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;

        public Orientation Orientation { get; set; } = Orientation.Portrait;

        public UiMode UiMode { get; set; } = UiMode.NightNo;

        public float FontScale { get; set; } = 1f;

        public int DensityDpi { get; set; } = 320;

        public void SetLocale(Java.Util.Locale locale) => Locale = locale;
    }

    public class ColorStateList : Java.Lang.Object
    {
        private readonly int _color;

        public ColorStateList(int[][] states, int[] colors)
        {
            _color = colors.Length > 0 ? colors[colors.Length - 1] : 0;
        }

        public int DefaultColor => _color;

        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(new int[0][], new[] { color.ToArgb() });

        public int GetColorForState(int[] stateSet, int defaultColor) => _color;
    }

    public class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName) => AndroidHost.OpenAsset(fileName);

        public Stream Open(string fileName, Access accessMode) => Open(fileName);

        public string[] List(string path) => AndroidHost.ListAssets(path);

        public enum Access
        {
            Unknown = 0,
            Random = 1,
            Streaming = 2,
            Buffer = 3,
        }
    }

    /// <summary>Attributes of a view's XML element, read by index of the attribute array.</summary>
    public class TypedArray : Java.Lang.Object
    {
        private readonly IAttributeSet _set;

        internal TypedArray(IAttributeSet set)
        {
            _set = set;
        }

        public string GetString(int index) => null;

        public int GetInt(int index, int defValue) => defValue;

        public int GetInteger(int index, int defValue) => defValue;

        public bool GetBoolean(int index, bool defValue) => defValue;

        public float GetFloat(int index, float defValue) => defValue;

        public int GetColor(int index, int defValue) => defValue;

        public float GetDimension(int index, float defValue) => defValue;

        public int GetDimensionPixelSize(int index, int defValue) => defValue;

        public int GetResourceId(int index, int defValue) => defValue;

        public Drawable GetDrawable(int index) => null;

        public bool HasValue(int index) => false;

        public void Recycle()
        {
        }
    }

    /// <summary>Java's String.format, for the format strings of string resources.</summary>
    internal static class JavaFormat
    {
        internal static string Format(string format, object[] args)
        {
            if (format == null || args == null || args.Length == 0)
            {
                return format;
            }
            var index = 0;
            var result = System.Text.RegularExpressions.Regex.Replace(format, @"%(?:(\d+)\$)?[-#+ 0,(]*\d*(?:\.\d+)?([sdfx%])", m =>
            {
                if (m.Groups[2].Value == "%")
                {
                    return "%";
                }
                var i = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : index++;
                return i < args.Length ? args[i]?.ToString() : m.Value;
            });
            return result;
        }
    }
}
