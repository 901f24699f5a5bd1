// Stand-in for Mono.Android's Android.Content.Res namespace: resources answered from the host's
// resource table (ids, names and values the app's resources define), configuration, colour
// state lists, assets read from the app's assets folder, typed attribute arrays that read a
// layout element's attribute values.
using System;
using System.Collections.Generic;
using System.Globalization;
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

        /// <summary>
        /// An id that is not found gives an empty array in this stub, unlike Android, which throws
        /// Resources.NotFoundException.
        /// </summary>
        public virtual string[] GetStringArray(int id) => AndroidHost.ResourceValue(id) as string[] ?? new string[0];

        public virtual Java.Lang.ICharSequence GetText(int id) => new Java.Lang.String(GetString(id));

        /// <summary>
        /// The quantity is ignored here and the id's single string is formatted, whereas Android
        /// picks the plural form that fits the quantity.
        /// </summary>
        public virtual string GetQuantityString(int id, int quantity, params Java.Lang.Object[] formatArgs) => JavaFormat.Format(GetString(id), formatArgs);

        /// <summary>
        /// An id that is neither in the table nor a system colour gives opaque black here, where
        /// Android throws Resources.NotFoundException.
        /// </summary>
        public virtual int GetColor(int id) => AndroidHost.ResourceValue(id) is int color ? color : Android.Resource.SystemColor(id) ?? unchecked((int)0xFF000000);

        public virtual int GetColor(int id, Theme theme) => GetColor(id);

        public virtual ColorStateList GetColorStateList(int id) => ColorStateList.ValueOf(new Android.Graphics.Color(GetColor(id)));

        public virtual ColorStateList GetColorStateList(int id, Theme theme) => GetColorStateList(id);

        public virtual Drawable GetDrawable(int id) => AndroidHost.DrawableFor(id);

        public virtual Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);

        /// <summary>
        /// A missing or non-dimension id gives 0 here, where Android throws
        /// Resources.NotFoundException.
        /// </summary>
        public virtual float GetDimension(int id) => AndroidHost.ResourceValue(id) is float value ? value : 0f;

        /// <summary>
        /// Truncates toward zero, whereas Android rounds and makes any nonzero size at least one
        /// pixel.
        /// </summary>
        public virtual int GetDimensionPixelSize(int id) => (int)GetDimension(id);

        public virtual int GetDimensionPixelOffset(int id) => (int)GetDimension(id);

        public virtual int GetInteger(int id) => AndroidHost.ResourceValue(id) is int value ? value : 0;

        public virtual bool GetBoolean(int id) => AndroidHost.ResourceValue(id) is bool value && value;

        public virtual int GetIdentifier(string name, string defType, string defPackage) => AndroidHost.ResourceId(name, defType);

        public virtual string GetResourceName(int id) => AndroidHost.ResourceName(id);

        public virtual string GetResourceEntryName(int id) => AndroidHost.ResourceName(id)?.Split('/').Last();

        public virtual Stream OpenRawResource(int id) => AndroidHost.OpenRaw(id);

        /// <summary>
        /// Empty in this stub: the given configuration and metrics are not applied, unlike Android.
        /// </summary>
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
            /// <summary>
            /// Always false in this stub, whereas Android resolves the attribute against the theme
            /// and fills outValue.
            /// </summary>
            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs) => false;

            public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(null, attrs);

            /// <summary>The values the element's XML gives to the styleable's attributes; styles are not applied.</summary>
            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(set, attrs);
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
            // Only Locale and Orientation are copied, and UiMode, FontScale and DensityDpi keep
            // their defaults, whereas Android's copy constructor copies every field.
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

        /// <summary>
        /// Ignores both arguments and gives the last colour passed in, unlike Android, which
        /// returns the colour of the first state spec matching the set, or defaultColor when none
        /// matches.
        /// </summary>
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

    /// <summary>
    /// The values a view's XML element gives to the attributes of a styleable, by index of the
    /// styleable's attribute array: an attribute the element does not set has no value, and its
    /// getter answers the default. References (@string/..., @color/..., @dimen/..., @drawable/...)
    /// are resolved through the resource table; theme references (?attr/...) have no value.
    /// </summary>
    public class TypedArray : Java.Lang.Object
    {
        private const string ResAutoNs = "http://schemas.android.com/apk/res-auto";

        private readonly string[] _values;
        private readonly int[] _present;

        internal TypedArray(IAttributeSet set, int[] attrs)
        {
            attrs ??= new int[0];
            _values = new string[attrs.Length];
            for (var i = 0; i < attrs.Length; i++)
            {
                var name = AndroidHost.ResourceEntryName(attrs[i]);
                if (set != null && name != null)
                {
                    var value = set.GetAttributeValue(ResAutoNs, name)
                        ?? set.GetAttributeValue("http://schemas.android.com/apk/res/" + AndroidHost.PackageName, name);
                    _values[i] = value != null && value.StartsWith("?", StringComparison.Ordinal) ? null : value;
                }
            }
            _present = Enumerable.Range(0, _values.Length).Where(i => _values[i] != null).ToArray();
        }

        /// <summary>How many attributes the element sets.</summary>
        public int IndexCount => _present.Length;

        /// <summary>The styleable index of the at-th attribute the element sets.</summary>
        public int GetIndex(int at) => _present[at];

        public int Length() => _values.Length;

        public bool HasValue(int index) => Raw(index) != null;

        public string GetString(int index)
        {
            var raw = Raw(index);
            var id = Reference(raw, out var type);
            if (id != 0)
            {
                return type == "string" ? AndroidHost.Resources.GetString(id) : AndroidHost.ResourceValue(id)?.ToString();
            }
            return raw;
        }

        public int GetInt(int index, int defValue) => GetInteger(index, defValue);

        public int GetInteger(int index, int defValue)
        {
            var raw = Raw(index);
            var id = Reference(raw, out _);
            if (id != 0)
            {
                return AndroidHost.ResourceValue(id) is int value ? value : defValue;
            }
            if (raw != null && raw.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                && int.TryParse(raw.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var hex))
            {
                return hex;
            }
            return int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number) ? number : defValue;
        }

        public bool GetBoolean(int index, bool defValue)
        {
            var raw = Raw(index);
            var id = Reference(raw, out _);
            if (id != 0)
            {
                return AndroidHost.ResourceValue(id) is bool value ? value : defValue;
            }
            return bool.TryParse(raw, out var flag) ? flag : defValue;
        }

        public float GetFloat(int index, float defValue)
        {
            var raw = Raw(index);
            var id = Reference(raw, out _);
            if (id != 0)
            {
                return AndroidHost.ResourceValue(id) is float value ? value : defValue;
            }
            return float.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : defValue;
        }

        public Android.Graphics.Color GetColor(int index, int defValue) => new Android.Graphics.Color(ColorValue(index, defValue));

        private int ColorValue(int index, int defValue)
        {
            var raw = Raw(index);
            if (raw == null)
            {
                return defValue;
            }
            // Only these three framework colours are known here, and any other @android:color name
            // gives the default, whereas Android resolves every framework colour.
            if (raw.StartsWith("@android:color/", StringComparison.Ordinal))
            {
                switch (raw.Substring(15))
                {
                    case "white":
                        return unchecked((int)0xFFFFFFFF);
                    case "black":
                        return unchecked((int)0xFF000000);
                    case "transparent":
                        return 0;
                    default:
                        return defValue;
                }
            }
            var id = Reference(raw, out _);
            if (id != 0)
            {
                return AndroidHost.ResourceValue(id) is int color ? color : defValue;
            }
            return ParseColor(raw) ?? defValue;
        }

        public float GetDimension(int index, float defValue)
        {
            var raw = Raw(index);
            var id = Reference(raw, out _);
            if (id != 0)
            {
                return AndroidHost.ResourceValue(id) is float value ? value : defValue;
            }
            var match = raw == null ? null : System.Text.RegularExpressions.Regex.Match(raw.Trim(), @"^(-?[\d.]+)\s*(dp|dip|sp|px|pt|in|mm)?$");
            if (match == null || !match.Success || !float.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                return defValue;
            }
            var metrics = AndroidHost.Resources.DisplayMetrics;
            switch (match.Groups[2].Value)
            {
                case "dp":
                case "dip":
                    return TypedValue.ApplyDimension(ComplexUnitType.Dip, number, metrics);
                case "sp":
                    return TypedValue.ApplyDimension(ComplexUnitType.Sp, number, metrics);
                case "pt":
                    return TypedValue.ApplyDimension(ComplexUnitType.Pt, number, metrics);
                case "in":
                    return TypedValue.ApplyDimension(ComplexUnitType.In, number, metrics);
                case "mm":
                    return TypedValue.ApplyDimension(ComplexUnitType.Mm, number, metrics);
                default:
                    return number;
            }
        }

        public int GetDimensionPixelSize(int index, int defValue) => HasValue(index) ? (int)Math.Round(GetDimension(index, defValue)) : defValue;

        public int GetResourceId(int index, int defValue)
        {
            var id = Reference(Raw(index), out _);
            return id != 0 ? id : defValue;
        }

        public Drawable GetDrawable(int index)
        {
            var raw = Raw(index);
            var id = Reference(raw, out var type);
            if (id != 0)
            {
                return type == "drawable" || type == "mipmap" || type == "color" ? AndroidHost.Resources.GetDrawable(id) : null;
            }
            var color = raw == null ? null : ParseColor(raw);
            return color == null ? null : new ColorDrawable(new Android.Graphics.Color(color.Value));
        }

        public void Recycle()
        {
        }

        private string Raw(int index) => index >= 0 && index < _values.Length ? _values[index] : null;

        /// <summary>The id of an app resource reference ("@string/name", "@+id/name"), or 0.</summary>
        private static int Reference(string raw, out string type)
        {
            type = null;
            // Framework references such as @android:string/... give 0 here, while Android's
            // getResourceId returns their framework id.
            if (raw == null || !raw.StartsWith("@", StringComparison.Ordinal) || raw.StartsWith("@android:", StringComparison.Ordinal))
            {
                return 0;
            }
            var parts = raw.TrimStart('@', '+').Split('/');
            if (parts.Length != 2)
            {
                return 0;
            }
            type = parts[0].Split(':').Last();
            return AndroidHost.ResourceId(parts[1], type);
        }

        /// <summary>A colour literal: #RGB, #ARGB, #RRGGBB or #AARRGGBB.</summary>
        private static int? ParseColor(string raw)
        {
            if (!raw.StartsWith("#", StringComparison.Ordinal))
            {
                return null;
            }
            var digits = raw.Substring(1);
            if (digits.Length == 3 || digits.Length == 4)
            {
                digits = string.Concat(digits.Select(c => new string(c, 2)));
            }
            if ((digits.Length != 6 && digits.Length != 8) || !uint.TryParse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
            {
                return null;
            }
            return unchecked((int)(digits.Length == 6 ? value | 0xFF000000 : value));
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
                // A position beyond the arguments leaves the specifier in the text, and flags,
                // width and precision are dropped. Java's String.format throws for the first case
                // and applies the others.
                return i < args.Length ? args[i]?.ToString() : m.Value;
            });
            return result;
        }
    }
}
