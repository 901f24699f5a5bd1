// Stand-in for the parts of Mono.Android that LorviNo's Android app (LorviNo.Droid) calls and the other
// stand-in files lack: the views' attach/detach and scroll-change events with their arguments,
// TextView's typed IME action label, the IME actions in Android.Views.InputMethods, HandlerThread
// (a thread with its own looper), Html's image getter and tag handler, INoCopySpan,
// CheckedTextView, the web chrome client's custom (full-screen) view, MediaStore.Files, the
// date picker dialog, and the Wi-Fi manager, whose scan results come from the host's settings
// (WifiManager.HostScanResults; a host that registers no "wifi" service has no Wi-Fi), the
// permission a broadcast receiver asks of its senders; the system's own colour and style ids
// (with the colours' values), View.MeasureSpec, views' and layouts' further constructors and
// properties, view animations' transformation and fill flags, the layout animation controller,
// dialogs' cancel constructors and added content, paths that keep the bounds of their points,
// canvases' density, YUV preview frames written out as images, the old camera's focus areas,
// zoom and exposure (no camera opens), camera2's request keys, tags and states, editable text
// that a field takes back when it is edited, the all-caps input filter, the media metadata
// retriever (an MP4 file's duration), received SMS decoded from their 3GPP PDUs, and Java
// arrays read back as managed arrays.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Views
{
    public partial class View
    {
        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        private void RaiseScrollChange(int oldX, int oldY)
        {
            if (oldX != ScrollX || oldY != ScrollY)
            {
                ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, ScrollX, ScrollY, oldX, oldY));
            }
        }

        public class ViewAttachedToWindowEventArgs : EventArgs
        {
            public ViewAttachedToWindowEventArgs(View attachedView)
            {
                AttachedView = attachedView;
            }

            public View AttachedView { get; }
        }

        public class ViewDetachedFromWindowEventArgs : EventArgs
        {
            public ViewDetachedFromWindowEventArgs(View detachedView)
            {
                DetachedView = detachedView;
            }

            public View DetachedView { get; }
        }

        public class ScrollChangeEventArgs : EventArgs
        {
            public ScrollChangeEventArgs(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
            {
                V = v;
                ScrollX = scrollX;
                ScrollY = scrollY;
                OldScrollX = oldScrollX;
                OldScrollY = oldScrollY;
            }

            public View V { get; }

            public int ScrollX { get; }

            public int ScrollY { get; }

            public int OldScrollX { get; }

            public int OldScrollY { get; }
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        Previous = 7,
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        public void SetImeActionLabel(string label, Android.Views.InputMethods.ImeAction actionId) => SetImeActionLabel(label, (int)actionId);
    }

    public class CheckedTextView : TextView, ICheckable
    {
        public CheckedTextView(Context context)
            : base(context)
        {
        }

        public CheckedTextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public bool Checked { get; set; }

        public void Toggle() => Checked = !Checked;
    }

    /// <summary>A date picker: it keeps the date it shows; the month counts from 0.</summary>
    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context)
            : base(context)
        {
        }

        public int Year { get; private set; }

        public int Month { get; private set; }

        public int DayOfMonth { get; private set; }

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            Year = year;
            Month = month;
            DayOfMonth = dayOfMonth;
        }
    }
}

namespace Android.App
{
    /// <summary>
    /// A dialog with a date picker; its positive button reports the picked date through DateSet.
    /// </summary>
    public class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : base(context)
        {
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
            SetView(DatePicker);
            if (callBack != null)
            {
                DateSet += callBack;
            }

            SetButton(ButtonPositive, "OK", (sender, e) =>
                DateSet?.Invoke(this, new DateSetEventArgs(DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth)));
            SetButton(ButtonNegative, "Cancel", (sender, e) => Cancel());
        }

        public DatePicker DatePicker { get; }

        public event EventHandler<DateSetEventArgs> DateSet;

        public void UpdateDate(int year, int month, int dayOfMonth) => DatePicker.UpdateDate(year, month, dayOfMonth);

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(int year, int monthOfYear, int dayOfMonth)
            {
                Year = year;
                MonthOfYear = monthOfYear;
                DayOfMonth = dayOfMonth;
            }

            public int Year { get; }

            public int MonthOfYear { get; }

            public int DayOfMonth { get; }

            public DateTime Date => new DateTime(Year, MonthOfYear + 1, DayOfMonth);
        }
    }
}

namespace Android.OS
{
    public sealed partial class Looper
    {
        private static Looper StartOnNewThread(string name)
        {
            Looper looper = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                _current = looper;
                ready.Set();
                looper.Loop();
            })
            { IsBackground = true, Name = name };
            looper = new Looper(thread);
            thread.Start();
            ready.Wait();
            return looper;
        }

        internal static Looper ForHandlerThread(string name) => StartOnNewThread(name);
    }

    /// <summary>
    /// A thread with its own looper, so handlers on it run their work off the main thread.
    /// </summary>
    public class HandlerThread : Java.Lang.Object
    {
        private readonly string _name;
        private readonly ManualResetEventSlim _quit = new ManualResetEventSlim();

        public HandlerThread(string name)
        {
            _name = name;
        }

        public Looper Looper { get; private set; }

        public void Start()
        {
            Looper = Looper.ForHandlerThread(_name);
        }

        /// <summary>
        /// The looper takes no new work; what it has queued still runs.
        /// </summary>
        public bool QuitSafely()
        {
            _quit.Set();
            return true;
        }

        public void Join()
        {
            _quit.Wait();
        }
    }
}

namespace Android.Text
{
    public static partial class Html
    {
        public interface IImageGetter : IJavaObject
        {
            Android.Graphics.Drawables.Drawable GetDrawable(string source);
        }

        public interface ITagHandler : IJavaObject
        {
            void HandleTag(bool opening, string tag, IEditable output, Org.Xml.Sax.IXMLReader xmlReader);
        }

        public static ISpanned FromHtml(string source, IImageGetter imageGetter, ITagHandler tagHandler) => FromHtml(source);

        public static ISpanned FromHtml(string source, FromHtmlOptions flags, IImageGetter imageGetter, ITagHandler tagHandler) => FromHtml(source, flags);
    }

    /// <summary>Marks a span that is not copied with the text it is attached to.</summary>
    public interface INoCopySpan : IJavaObject
    {
    }
}

namespace Org.Xml.Sax
{
    public interface IXMLReader : IJavaObject
    {
    }
}

namespace Android.Webkit
{
    public partial class WebChromeClient
    {
        /// <summary>A page asks to show a view full screen (a video).</summary>
        public virtual void OnShowCustomView(Android.Views.View view, ICustomViewCallback callback)
        {
        }

        public virtual void OnHideCustomView()
        {
        }

        public interface ICustomViewCallback : IJavaObject
        {
            void OnCustomViewHidden();
        }
    }
}

namespace Android.Provider
{
    public static partial class MediaStore
    {
        public static class Files
        {
            public static class FileColumns
            {
                public const string Id = "_id";
                public const string Data = "_data";
                public const string MimeType = "mime_type";
                public const string MediaType = "media_type";
            }
        }
    }
}

namespace Android.Net.Wifi
{
    /// <summary>
    /// The Wi-Fi radio: a scan finds the networks the host's settings name.
    /// </summary>
    public class WifiManager : Java.Lang.Object
    {
        /// <summary>The networks around the device, set by the host.</summary>
        public static IList<ScanResult> HostScanResults { get; } = new List<ScanResult>();

        private List<ScanResult> _scanResults = new List<ScanResult>();

        public bool IsWifiEnabled { get; set; } = true;

        public IList<ScanResult> ScanResults => _scanResults.AsReadOnly();

        public bool StartScan()
        {
            if (!IsWifiEnabled)
            {
                return false;
            }

            lock (HostScanResults)
            {
                _scanResults = new List<ScanResult>(HostScanResults);
            }

            return true;
        }
    }

    public class ScanResult : Java.Lang.Object
    {
        public string Ssid { get; set; }

        public string Bssid { get; set; }

        public int Level { get; set; }
    }
}

namespace Android.App
{
    public sealed partial class BroadcastReceiverAttribute
    {
        /// <summary>The permission a sender must hold for the receiver to get its broadcasts.</summary>
        public string Permission { get; set; }
    }
}

namespace Android
{
    public static partial class Resource
    {
        public static partial class Color
        {
            public const int DarkerGray = 17170432;
            public const int HoloOrangeLight = 17170456;
        }

        public static class Style
        {
            public const int ThemeBlackNoTitleBarFullscreen = 16973831;
        }

        /// <summary>The values of the system's own colours, by their ids.</summary>
        internal static int? SystemColor(int id)
        {
            switch (id)
            {
                case Color.DarkerGray:
                    return unchecked((int)0xFFAAAAAA);
                case Color.White:
                    return unchecked((int)0xFFFFFFFF);
                case Color.Black:
                    return unchecked((int)0xFF000000);
                case Color.Transparent:
                    return 0;
                case Color.HoloOrangeLight:
                    return unchecked((int)0xFFFFBB33);
                default:
                    return null;
            }
        }
    }
}

namespace Android.Views
{
    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0,
        Hidden = 1,
    }

    public partial class View
    {
        public bool VerticalScrollBarEnabled { get; set; }

        /// <summary>Whether the view skips its own drawing (nothing is drawn here either way).</summary>
        internal bool WillNotDraw { get; private set; }

        public void SetWillNotDraw(bool willNotDraw) => WillNotDraw = willNotDraw;

        /// <summary>A measure specification: a size and a mode packed in an int.</summary>
        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => global::Android.Views.MeasureSpec.MakeMeasureSpec(size, mode);

            public static int GetSize(int measureSpec) => global::Android.Views.MeasureSpec.GetSize(measureSpec);

            public static MeasureSpecMode GetMode(int measureSpec) => global::Android.Views.MeasureSpec.GetMode(measureSpec);
        }
    }

    public partial class ViewGroup
    {
        /// <summary>The animation the children run when the group is first laid out.</summary>
        public Android.Views.Animations.LayoutAnimationController LayoutAnimation { get; set; }

        /// <summary>Moves the child to the end of the children, where it is drawn above the others.</summary>
        public virtual void BringChildToFront(View child)
        {
            if (_children.Remove(child))
            {
                _children.Add(child);
                RequestLayout();
            }
        }
    }

    public partial class TextureView
    {
        public TextureView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs)
        {
        }

        protected TextureView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace Android.Views.Animations
{
    public abstract partial class Animation
    {
        public const int Infinite = -1;

        /// <summary>Whether the first frame applies before the animation starts (Android's default).</summary>
        public bool FillBefore { get; set; } = true;

        /// <summary>Whether FillBefore is taken into account.</summary>
        public bool FillEnabled { get; set; }

        /// <summary>Applies the animation at a point of its run (0 to 1); the run ends at 1.</summary>
        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t)
        {
        }

        public virtual bool WillChangeBounds() => true;
    }

    /// <summary>What an animation applies at a point of its run: an alpha and a matrix.</summary>
    public class Transformation : Java.Lang.Object
    {
        public float Alpha { get; set; } = 1f;

        public Android.Graphics.Matrix Matrix { get; } = new Android.Graphics.Matrix();
    }

    /// <summary>The animation that each child of a group runs when the group is laid out.</summary>
    public class LayoutAnimationController : Java.Lang.Object
    {
        public LayoutAnimationController(Animation animation)
        {
            Animation = animation;
        }

        public Animation Animation { get; set; }
    }
}

namespace Android.Animation
{
    public partial class ValueAnimator
    {
        public const int Infinite = -1;
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        /// <summary>The left padding with the room of a left compound drawable; no drawable takes room here.</summary>
        public int TotalPaddingLeft => PaddingLeft;

        /// <summary>The top padding with the room of a top compound drawable; no drawable takes room here.</summary>
        public int TotalPaddingTop => PaddingTop;

        public Android.Content.Res.ColorStateList CompoundDrawableTintList { get; set; }
    }

    public partial class LinearLayout
    {
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs)
        {
        }
    }

    public partial class RelativeLayout
    {
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs)
        {
        }
    }

    public partial class HorizontalScrollView
    {
        /// <summary>Scrolls to the left or the right end of its content (its first child).</summary>
        public bool FullScroll(FocusSearchDirection direction)
        {
            var content = ChildCount > 0 ? GetChildAt(0) : null;
            var end = Math.Max(0, (content?.Width ?? 0) - Width);
            ScrollTo(direction == FocusSearchDirection.Right || direction == FocusSearchDirection.Forward ? end : 0, ScrollY);
            return true;
        }
    }

    public partial class ImageView
    {
        public bool CropToPadding { get; set; }
    }
}

namespace Android.App
{
    public partial class Dialog
    {
        protected Dialog(Context context, bool cancelable, EventHandler cancelHandler)
            : this(context)
        {
            Cancelable = cancelable;
            if (cancelHandler != null)
            {
                CancelEvent += cancelHandler;
            }
        }

        protected Dialog(Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener)
            : this(context)
        {
            Cancelable = cancelable;
            if (cancelListener != null)
            {
                CancelEvent += (sender, e) => cancelListener.OnCancel(this);
            }
        }

        protected Dialog(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            _window = new Window(null);
        }

        /// <summary>Adds a view to the dialog's content, beside what it already shows.</summary>
        public virtual void AddContentView(View view, ViewGroup.LayoutParams @params) => _window.AddContentView(view, @params);
    }

    public partial class ProgressDialog
    {
        public ProgressDialog(Context context, int theme)
            : base(context)
        {
        }
    }

    public partial class NotificationManager
    {
        public static NotificationManager FromContext(Context context) => (NotificationManager)context.GetSystemService(Context.NotificationService);
    }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        public virtual Android.Content.PM.ApplicationInfo ApplicationInfo => PackageManager.GetApplicationInfo(PackageName, 0);
    }

    /// <summary>No activity handles an intent that was started.</summary>
    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException()
        {
        }

        public ActivityNotFoundException(string message)
            : base(message)
        {
        }
    }

    /// <summary>A dialog's buttons, as AlertDialog.GetButton numbers them.</summary>
    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3,
    }
}

namespace Android.Content.PM
{
    public partial class ApplicationInfo
    {
        /// <summary>The app's user id: the first one the system gives to applications.</summary>
        public int Uid { get; } = 10000;
    }
}

namespace Android.Graphics
{
    public sealed partial class Bitmap
    {
        public System.Threading.Tasks.Task<bool> CompressAsync(CompressFormat format, int quality, System.IO.Stream stream)
            => System.Threading.Tasks.Task.Run(() => Compress(format, quality, stream));
    }

    public static partial class BitmapFactory
    {
        public static System.Threading.Tasks.Task<Bitmap> DecodeFileAsync(string pathName) => System.Threading.Tasks.Task.Run(() => DecodeFile(pathName));
    }

    public partial class Paint
    {
        public bool FakeBoldText
        {
            get => (Flags & PaintFlags.FakeBoldText) != 0;
            set => Flags = value ? Flags | PaintFlags.FakeBoldText : Flags & ~PaintFlags.FakeBoldText;
        }
    }

    /// <summary>A path keeps the bounds of the points it was given, so it can report them.</summary>
    public partial class Path
    {
        private RectF _bounds;

        private void Include(float x, float y)
        {
            if (_bounds == null)
            {
                _bounds = new RectF(x, y, x, y);
                return;
            }
            _bounds.Set(Math.Min(_bounds.Left, x), Math.Min(_bounds.Top, y), Math.Max(_bounds.Right, x), Math.Max(_bounds.Bottom, y));
        }

        private void Include(RectF rect)
        {
            Include(rect.Left, rect.Top);
            Include(rect.Right, rect.Bottom);
        }

        private void ClearBounds() => _bounds = null;

        /// <summary>The bounds of the path's points (all zero for an empty path).</summary>
        public void ComputeBounds(RectF bounds, bool exact)
        {
            if (_bounds == null)
            {
                bounds.Set(0, 0, 0, 0);
                return;
            }
            bounds.Set(_bounds.Left, _bounds.Top, _bounds.Right, _bounds.Bottom);
        }
    }

    public partial class Canvas
    {
        private int? _density;

        /// <summary>The density of the bitmap it draws into; 0 (unknown) without one.</summary>
        public int Density
        {
            get => _density ?? Bitmap?.Density ?? 0;
            set => _density = value;
        }

        public void DrawOval(float left, float top, float right, float bottom, Paint paint) => DrawOval(new RectF(left, top, right, bottom), paint);

        public void DrawARGB(int a, int r, int g, int b) => DrawColor(Color.Argb(a, r, g, b));
    }

    /// <summary>A YUV image (a camera's preview frame in NV21): it can be written out as an image.</summary>
    public class YuvImage : Java.Lang.Object
    {
        private readonly byte[] _data;

        public YuvImage(byte[] yuv, ImageFormatType format, int width, int height, int[] strides)
        {
            if (format != ImageFormatType.Nv21 && format != ImageFormatType.Yuy2)
            {
                throw new Java.Lang.IllegalArgumentException("only support ImageFormat.NV21 and ImageFormat.YUY2 for now");
            }
            _data = yuv;
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        /// <summary>
        /// Converts the rectangle's pixels to colours and writes them as a bitmap compressed to
        /// JPEG does here.
        /// </summary>
        public bool CompressToJpeg(Rect rectangle, int quality, System.IO.Stream stream)
        {
            var bitmap = Bitmap.CreateBitmap(rectangle.Width(), rectangle.Height(), Bitmap.Config.Argb8888);
            var frame = Width * Height;
            for (var y = rectangle.Top; y < rectangle.Bottom; y++)
            {
                for (var x = rectangle.Left; x < rectangle.Right; x++)
                {
                    var luma = At(y * Width + x);
                    var chroma = frame + (y / 2) * Width + (x & ~1);
                    var v = At(chroma) - 128;
                    var u = At(chroma + 1) - 128;
                    var r = Clamp(luma + 1.402 * v);
                    var g = Clamp(luma - 0.344 * u - 0.714 * v);
                    var b = Clamp(luma + 1.772 * u);
                    bitmap.SetPixel(x - rectangle.Left, y - rectangle.Top, Color.Argb(255, r, g, b));
                }
            }
            return bitmap.Compress(Bitmap.CompressFormat.Jpeg, quality, stream);
        }

        private int At(int index) => _data != null && index >= 0 && index < _data.Length ? _data[index] : 128;

        private static int Clamp(double value) => (int)Math.Max(0, Math.Min(255, Math.Round(value)));
    }
}

namespace Android.Hardware
{
    public partial class Camera
    {
        /// <summary>An area of the preview (in -1000..1000 coordinates) with its weight, for focus and metering.</summary>
        public class Area : Java.Lang.Object
        {
            public Area(Android.Graphics.Rect rect, int weight)
            {
                Rect = rect;
                Weight = weight;
            }

            public Android.Graphics.Rect Rect { get; set; }

            public int Weight { get; set; }
        }

        public partial class Parameters
        {
            public int MaxNumFocusAreas { get; } = 1;

            public int MaxNumMeteringAreas { get; } = 1;

            public IList<Area> FocusAreas { get; set; }

            public IList<Area> MeteringAreas { get; set; }

            public int Zoom { get; set; }

            public int MaxExposureCompensation { get; } = 12;

            public int MinExposureCompensation { get; } = -12;

            public int ExposureCompensation { get; set; }
        }
    }
}

namespace Android.Hardware.Camera2
{
    public partial class CameraCharacteristics
    {
        public static Key ControlAeAvailableTargetFpsRanges { get; } = new Key();
    }

    public partial class CaptureRequest
    {
        public static Key ControlAeExposureCompensation { get; } = new Key();

        public static Key ControlAeLock { get; } = new Key();

        public static Key ControlAePrecaptureTrigger { get; } = new Key();

        public static Key ControlAeTargetFpsRange { get; } = new Key();

        public static Key ControlAwbMode { get; } = new Key();

        /// <summary>The tag its builder was given, handed back with the request's results.</summary>
        public Java.Lang.Object Tag { get; private set; }

        public partial class Builder
        {
            private Java.Lang.Object _tag;

            public void SetTag(Java.Lang.Object tag) => _tag = tag;
        }
    }

    public abstract partial class CameraCaptureSession
    {
        public abstract void AbortCaptures();
    }

    public partial class CaptureFailure
    {
        public int Reason { get; set; }
    }

    public enum ControlAEState
    {
        Converged = 2,
        FlashRequired = 4,
        Precapture = 5,
    }

    public enum ControlAFState
    {
        FocusedLocked = 4,
        NotFocusedLocked = 5,
    }

    public enum ControlAEMode
    {
        On = 1,
        OnAutoFlash = 2,
    }

    public enum ControlAEPrecaptureTrigger
    {
        Start = 1,
    }

    public enum ControlAFMode
    {
        ContinuousPicture = 4,
    }

    public enum ControlAFTrigger
    {
        Start = 1,
        Cancel = 2,
    }

    public enum ControlAwbMode
    {
        Auto = 1,
    }
}

namespace Android.Util
{
    /// <summary>A range of comparable values, from its lower to its upper end.</summary>
    public sealed class Range : Java.Lang.Object
    {
        public Range(Java.Lang.Object lower, Java.Lang.Object upper)
        {
            Lower = lower;
            Upper = upper;
        }

        public Java.Lang.Object Lower { get; }

        public Java.Lang.Object Upper { get; }
    }

    public partial class SparseIntArray
    {
        public void Append(int key, int value) => Put(key, value);
    }
}

namespace Android.Text
{
    public partial interface IEditable
    {
        char CharAt(int index);

        IEditable Append(char text);

        IEditable Insert(int where, string text, int start, int end);
    }

    public partial class SpannableStringBuilder
    {
        /// <summary>Told of every edit, so the field that owns the text takes it.</summary>
        internal Action<string> Edited { get; set; }

        public IEditable Append(char text) => Append(text.ToString());

        public IEditable Insert(int where, string text, int start, int end) => Insert(where, text.Substring(start, end - start));
    }

    /// <summary>Turns typed letters to upper case.</summary>
    public class InputFilterAllCaps : Java.Lang.Object, IInputFilter
    {
        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var text = source?.ToString().Substring(start, end - start);
            return text == null || text == text.ToUpperInvariant() ? null : new Java.Lang.String(text.ToUpperInvariant());
        }
    }
}

namespace Android.Renderscripts
{
    public partial class Allocation
    {
        /// <summary>The kind of its cells (four unsigned bytes, a bitmap's pixels).</summary>
        public Element Element { get; } = new Element();
    }
}

namespace Android.Webkit
{
    public partial class WebView
    {
        /// <summary>Forgets the pages visited before; the view keeps no history to go back to.</summary>
        public void ClearHistory()
        {
        }
    }
}

namespace Android.Provider
{
    public static partial class MediaStore
    {
        public static partial class Images
        {
            public static partial class ImageColumns
            {
                public const string BucketDisplayName = "bucket_display_name";
                public const string MimeType = "mime_type";
            }
        }
    }

    public static class Browser
    {
        /// <summary>The extra with the HTTP headers a browser sends with the page it opens.</summary>
        public const string ExtraHeaders = "com.android.browser.headers";
    }
}

namespace Android.Net
{
    public abstract partial class Uri : Android.OS.IParcelable
    {
    }
}

namespace Android.Media
{
    public partial class MediaPlayer
    {
        public System.Threading.Tasks.Task SetDataSourceAsync(Java.IO.FileDescriptor fd) => SetDataSourceAsync(fd.Path);
    }

    public enum MetadataKey
    {
        Duration = 9,
    }

    /// <summary>Reads a media file's metadata: the duration is read from an MP4 file's movie header.</summary>
    public class MediaMetadataRetriever : Java.Lang.Object
    {
        private string _path;

        public void SetDataSource(string path)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
            {
                throw new Java.Lang.IllegalArgumentException("setDataSource failed: " + path);
            }
            if (DurationMs(path) == null)
            {
                throw new Java.Lang.RuntimeException("setDataSource failed: status = 0x80000000");
            }
            _path = path;
        }

        public string ExtractMetadata(MetadataKey keyCode)
        {
            if (_path == null)
            {
                throw new Java.Lang.IllegalArgumentException("No data source");
            }
            return keyCode == MetadataKey.Duration ? DurationMs(_path)?.ToString(System.Globalization.CultureInfo.InvariantCulture) : null;
        }

        public void Release() => _path = null;

        /// <summary>The duration in the mvhd box of the moov box, in milliseconds; null if there is none.</summary>
        private static long? DurationMs(string path)
        {
            var data = System.IO.File.ReadAllBytes(path);
            var moov = FindBox(data, 0, data.Length, "moov");
            var mvhd = moov == null ? null : FindBox(data, moov.Value.Start, moov.Value.End, "mvhd");
            if (mvhd == null)
            {
                return null;
            }
            var at = mvhd.Value.Start;
            var version = data[at];
            long timescale;
            long duration;
            if (version == 1)
            {
                timescale = (long)ReadBig(data, at + 20, 4);
                duration = (long)ReadBig(data, at + 24, 8);
            }
            else
            {
                timescale = (long)ReadBig(data, at + 12, 4);
                duration = (long)ReadBig(data, at + 16, 4);
            }
            return timescale == 0 ? (long?)null : duration * 1000 / timescale;
        }

        private static (int Start, int End)? FindBox(byte[] data, int start, int end, string type)
        {
            var at = start;
            while (at + 8 <= end)
            {
                var size = (long)ReadBig(data, at, 4);
                var header = 8;
                if (size == 1 && at + 16 <= end)
                {
                    size = (long)ReadBig(data, at + 8, 8);
                    header = 16;
                }
                else if (size == 0)
                {
                    size = end - at;
                }
                if (size < header || at + size > end)
                {
                    return null;
                }
                if (System.Text.Encoding.ASCII.GetString(data, at + 4, 4) == type)
                {
                    return (at + header, (int)(at + size));
                }
                at += (int)size;
            }
            return null;
        }

        private static ulong ReadBig(byte[] data, int at, int count)
        {
            ulong value = 0;
            for (var i = 0; i < count && at + i < data.Length; i++)
            {
                value = value << 8 | data[at + i];
            }
            return value;
        }
    }
}

namespace Android.Telephony
{
    /// <summary>
    /// A received SMS, decoded from its 3GPP PDU (SMS-DELIVER): the sender's address and the text
    /// in the GSM 7-bit alphabet, 8-bit data or UCS-2. A PDU it cannot read gives null, as on
    /// Android.
    /// </summary>
    public class SmsMessage : Java.Lang.Object
    {
        private const string Gsm7 = "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\u001bÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";

        private SmsMessage(string originatingAddress, string messageBody)
        {
            OriginatingAddress = originatingAddress;
            MessageBody = messageBody;
        }

        public string OriginatingAddress { get; }

        public string MessageBody { get; }

        public static SmsMessage CreateFromPdu(byte[] pdu, string format)
        {
            if (pdu == null || (format != null && format != "3gpp"))
            {
                return null;
            }
            try
            {
                var at = 1 + pdu[0];
                var first = pdu[at++];
                if ((first & 0x03) != 0)
                {
                    return null;
                }
                var addressDigits = pdu[at++];
                var addressType = pdu[at++];
                var addressBytes = (addressDigits + 1) / 2;
                string address;
                if ((addressType & 0x70) == 0x50)
                {
                    address = Septets(pdu, at, addressDigits * 4 / 7, 0);
                }
                else
                {
                    var digits = new System.Text.StringBuilder((addressType & 0x70) == 0x10 ? "+" : "");
                    for (var i = 0; i < addressDigits; i++)
                    {
                        digits.Append("0123456789*#abcf"[(pdu[at + i / 2] >> (i % 2 * 4)) & 0x0F]);
                    }
                    address = digits.ToString();
                }
                at += addressBytes;
                at++;
                var scheme = pdu[at++];
                at += 7;
                var length = pdu[at++];
                var headerLength = (first & 0x40) != 0 ? pdu[at] + 1 : 0;
                var alphabet = (scheme & 0xC0) == 0 ? (scheme >> 2) & 0x03 : 0;
                string body;
                if (alphabet == 0)
                {
                    body = Septets(pdu, at, length, (headerLength * 8 + 6) / 7);
                }
                else if (alphabet == 2)
                {
                    body = System.Text.Encoding.BigEndianUnicode.GetString(pdu, at + headerLength, length - headerLength);
                }
                else
                {
                    body = System.Text.Encoding.Latin1.GetString(pdu, at + headerLength, length - headerLength);
                }
                return new SmsMessage(address, body);
            }
            catch (IndexOutOfRangeException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>Unpacks count septets from start, leaving out the first skip ones (a user data header).</summary>
        private static string Septets(byte[] data, int start, int count, int skip)
        {
            var text = new System.Text.StringBuilder();
            var escaped = false;
            for (var i = skip; i < count; i++)
            {
                var bit = i * 7;
                var value = (data[start + bit / 8] >> (bit % 8)) & 0x7F;
                if (bit % 8 > 1 && start + bit / 8 + 1 < data.Length)
                {
                    value = (value | data[start + bit / 8 + 1] << (8 - bit % 8)) & 0x7F;
                }
                if (escaped)
                {
                    text.Append(Escaped(value));
                    escaped = false;
                }
                else if (value == 0x1B)
                {
                    escaped = true;
                }
                else
                {
                    text.Append(Gsm7[value]);
                }
            }
            return text.ToString();
        }

        /// <summary>A character of the GSM 7-bit extension table (after an escape).</summary>
        private static char Escaped(int value)
        {
            switch (value)
            {
                case 0x0A:
                    return '\f';
                case 0x14:
                    return '^';
                case 0x28:
                    return '{';
                case 0x29:
                    return '}';
                case 0x2F:
                    return '\\';
                case 0x3C:
                    return '[';
                case 0x3D:
                    return '~';
                case 0x3E:
                    return ']';
                case 0x40:
                    return '|';
                case 0x65:
                    return '€';
                default:
                    return Gsm7[value];
            }
        }
    }
}

namespace Java.Lang
{
    public partial class Object
    {
        /// <summary>The elements of a Java array.</summary>
        public T[] ToArray<T>() => (T[])JavaArrays.ToManaged(JavaVm.InstanceOf(this), typeof(T));

        /// <summary>The elements of a Java byte array.</summary>
        public static explicit operator byte[](Object value) => value == null ? null : (byte[])JavaArrays.ToManaged(JavaVm.InstanceOf(value), typeof(byte));
    }

    public sealed partial class String
    {
        public String()
            : this("")
        {
        }
    }
}

namespace Java.IO
{
    public partial class File
    {
        public System.Threading.Tasks.Task<File[]> ListFilesAsync() => System.Threading.Tasks.Task.Run(ListFiles);
    }

    public partial class FileInputStream
    {
        public FileDescriptor FD => new FileDescriptor(Name);
    }

    /// <summary>An open file, as a file stream hands it to a media player.</summary>
    public sealed class FileDescriptor : Java.Lang.Object
    {
        internal FileDescriptor(string path)
        {
            Path = path;
        }

        internal string Path { get; }
    }
}
