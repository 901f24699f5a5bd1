// Stand-in for Mono.Android's Android.Widget namespace: text views whose text and typing raise
// the text-change events, buttons, compound buttons that toggle on a tap and raise
// CheckedChange, radio groups, image views that keep what they show, layouts, adapter views that
// keep their adapter and raise ItemClick, progress and seek bars, toasts the host records.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public partial class TextView : View
    {
        private string _text = "";
        private Java.Lang.ICharSequence _formatted;
        private readonly List<ITextWatcher> _watchers = new List<ITextWatcher>();
        private IOnEditorActionListener _editorActionListener;

        public TextView(Context context)
            : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs)
        {
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>The shown text; setting it raises the text-change events, as typing does.</summary>
        public virtual string Text
        {
            get => _text;
            set => ChangeText(value, null);
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get => _formatted ?? new Java.Lang.String(_text);
            set => ChangeText(value?.ToString(), value);
        }

        public string Hint { get; set; }

        public Java.Lang.ICharSequence HintFormatted
        {
            get => Hint == null ? null : new Java.Lang.String(Hint);
            set => Hint = value?.ToString();
        }

        public virtual string Error { get; set; }

        public int CurrentTextColor { get; private set; } = unchecked((int)0xFF000000);

        public ColorStateList TextColors => ColorStateList.ValueOf(new Color(CurrentTextColor));

        public ColorStateList HintTextColors { get; private set; }

        public float TextSize { get; set; } = 14f;

        public Typeface Typeface { get; set; }

        public GravityFlags Gravity { get; set; }

        public InputTypes InputType { get; set; }

        public ImeAction ImeOptions { get; set; }

        public TextUtils.TruncateAt Ellipsize { get; set; }

        public PaintFlags PaintFlags { get; set; }

        public TextPaint Paint { get; } = new TextPaint();

        public Layout Layout => new Layout(this);

        /// <summary>
        /// Counts only the lines split by '\n' in this stub, so "a\nb" gives 2 and empty text gives
        /// 0. Android counts the lines of the laid-out text, so a long line that wraps adds lines
        /// there.
        /// </summary>
        public int LineCount => string.IsNullOrEmpty(_text) ? 0 : _text.Split('\n').Length;

        /// <summary>
        /// This stub uses only the text size. Android derives line height from the font metrics and
        /// the line spacing.
        /// </summary>
        public int LineHeight => (int)TextSize;

        public int MaxLines { get; set; } = int.MaxValue;

        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }

        public Android.Text.Method.ITransformationMethod TransformationMethod { get; set; }

        public bool LinksClickable { get; set; }

        public IEditable EditableText => this is EditText edit ? edit.EditableValue : null;

        public int SelectionStart { get; protected set; }

        public int SelectionEnd { get; protected set; }

        public Drawable[] CompoundDrawables { get; private set; } = new Drawable[4];

        public int CompoundDrawablePadding { get; set; }

        public IInputFilter[] GetFilters() => _filters;

        private IInputFilter[] _filters = new IInputFilter[0];

        public void SetFilters(IInputFilter[] filters) => _filters = filters ?? new IInputFilter[0];

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>The view's own handling of a touch, then its movement method's (a link movement method clicks the touched link).</summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            var handled = base.OnTouchEvent(e);
            return MovementMethod != null && Enabled && TextFormatted is ISpannable text ? MovementMethod.OnTouchEvent(this, text, e) | handled : handled;
        }

        protected virtual void ChangeText(string value, Java.Lang.ICharSequence formatted)
        {
            value ??= "";
            var old = _text;
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(new Java.Lang.String(old), 0, old.Length, value.Length));
            foreach (var watcher in _watchers.ToList())
            {
                watcher.BeforeTextChanged(new Java.Lang.String(old), 0, old.Length, value.Length);
            }
            _text = value;
            _formatted = formatted;
            StoreText(value);
            OnTextChanged(new Java.Lang.String(value), 0, old.Length, value.Length);
            TextChanged?.Invoke(this, new TextChangedEventArgs(new Java.Lang.String(value), 0, old.Length, value.Length));
            foreach (var watcher in _watchers.ToList())
            {
                watcher.OnTextChanged(new Java.Lang.String(value), 0, old.Length, value.Length);
            }
            var editable = EditableText ?? new SpannableStringBuilder(value);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
            foreach (var watcher in _watchers.ToList())
            {
                watcher.AfterTextChanged(editable);
            }
        }

        internal virtual void StoreText(string value)
        {
        }

        protected virtual void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
        }

        public void SetText(string text, BufferType type) => Text = text;

        public void SetText(Java.Lang.ICharSequence text, BufferType type) => TextFormatted = text;

        public void SetText(int resid) => Text = Context.GetString(resid);

        public void SetText(char[] text, int start, int len) => Text = new string(text, start, len);

        public void Append(string text) => Text = _text + text;

        public void SetHint(int resid) => Hint = Context.GetString(resid);

        public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();

        /// <summary>
        /// This stub keeps only the list's default colour, so colours for other states are lost.
        /// Android keeps the whole state list and picks the colour for the view's current state.
        /// </summary>
        public void SetTextColor(ColorStateList colors) => CurrentTextColor = colors?.DefaultColor ?? CurrentTextColor;

        public void SetHintTextColor(Color color) => HintTextColors = ColorStateList.ValueOf(color);

        public void SetHintTextColor(ColorStateList colors) => HintTextColors = colors;

        /// <summary>
        /// The unit is ignored in this stub and the number is stored as given. Android converts the
        /// size from that unit to pixels, and TextSize then reads back in pixels.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;

        /// <summary>
        /// The style argument is ignored in this stub. Android applies the style and may fake bold
        /// or italic when the typeface lacks it.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;

        public void SetTypeface(Typeface tf) => Typeface = tf;

        /// <summary>
        /// Only the maximum is set in this stub. Android's setLines fixes both the minimum and the
        /// maximum line count to this number.
        /// </summary>
        public void SetLines(int lines) => MaxLines = lines;

        public void SetMaxLines(int maxLines) => MaxLines = maxLines;

        public void SetSingleLine() => MaxLines = 1;

        public void SetSingleLine(bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;

        /// <summary>
        /// Ignored in this stub. Android applies an all-caps transformation to the shown text.
        /// </summary>
        public void SetAllCaps(bool allCaps)
        {
        }

        public void SetImeActionLabel(Java.Lang.ICharSequence label, int actionId)
        {
        }

        public void SetImeActionLabel(string label, int actionId)
        {
        }

        public void SetCursorVisible(bool visible)
        {
        }

        public void SetError(string error, Drawable icon) => Error = error;

        public void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom) => CompoundDrawables = new[] { left, top, right, bottom };

        /// <summary>
        /// No bounds are set on the drawables in this stub. Android gives each drawable bounds at
        /// its intrinsic size.
        /// </summary>
        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) => SetCompoundDrawables(left, top, right, bottom);

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
            => SetCompoundDrawables(Draw(left), Draw(top), Draw(right), Draw(bottom));

        /// <summary>
        /// Start always maps to left and end to right in this stub. Android swaps them in a
        /// right-to-left layout.
        /// </summary>
        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(int start, int top, int end, int bottom)
            => SetCompoundDrawablesWithIntrinsicBounds(start, top, end, bottom);

        private Drawable Draw(int id) => id == 0 ? null : Resources.GetDrawable(id);

        /// <summary>
        /// Ignored in this stub. Android applies the text attributes of the style resource.
        /// </summary>
        public void SetTextAppearance(int resId)
        {
        }

        public void SetTextAppearance(Context context, int resId)
        {
        }

        public void SetLineSpacing(float add, float mult)
        {
        }

        public void AddTextChangedListener(ITextWatcher watcher) => _watchers.Add(watcher);

        public void RemoveTextChangedListener(ITextWatcher watcher) => _watchers.Remove(watcher);

        public void SetOnEditorActionListener(IOnEditorActionListener listener) => _editorActionListener = listener;

        /// <summary>The keyboard's action key (Done, Next, Go ...): the editor action handlers run.</summary>
        public virtual void OnEditorAction(ImeAction actionCode)
        {
            // When nothing consumes the action, this stub only raises EditorAction. Android then
            // does its default handling, such as moving focus for Next or hiding the keyboard for
            // Done.
            if (_editorActionListener != null && _editorActionListener.OnEditorAction(this, actionCode, null))
            {
                return;
            }
            EditorAction?.Invoke(this, new EditorActionEventArgs(false, actionCode, null));
        }

        public interface IOnEditorActionListener : IJavaObject
        {
            bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }

            public ImeAction ActionId { get; }

            public KeyEvent Event { get; }
        }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }
    }

    public class EditText : TextView
    {
        private readonly SpannableStringBuilder _editable = new SpannableStringBuilder("");

        public EditText(Context context)
            : base(context)
        {
            Focusable = true;
        }

        public EditText(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Focusable = true;
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs)
        {
            Focusable = true;
        }

        protected EditText(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>The editable text: an edit of it changes the field's text, as typing does.</summary>
        internal IEditable EditableValue
        {
            get
            {
                _editable.Edited ??= text => ChangeText(text, null);
                return _editable;
            }
        }

        internal override void StoreText(string value)
        {
            _editable.Set(value);
            SelectionStart = SelectionEnd = value.Length;
        }

        /// <summary>
        /// Any index is accepted in this stub. Android throws IndexOutOfBoundsException for a
        /// position outside the text.
        /// </summary>
        public void SetSelection(int index) => SelectionStart = SelectionEnd = index;

        public void SetSelection(int start, int stop)
        {
            SelectionStart = start;
            SelectionEnd = stop;
        }

        public void SelectAll() => SetSelection(0, Text.Length);
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context)
            : base(context)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public IListAdapter Adapter { get; set; }

        /// <summary>
        /// Defaults to 0 here, and any value is stored as given. Android defaults to 2 and raises a
        /// value of 0 or less to 1.
        /// </summary>
        public int Threshold { get; set; }
    }

    public class Button : TextView
    {
        public Button(Context context)
            : base(context)
        {
            Clickable = true;
        }

        public Button(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Clickable = true;
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs)
        {
            Clickable = true;
        }

        protected Button(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    public interface ICheckable : IJavaObject
    {
        bool Checked { get; set; }

        void Toggle();
    }

    public abstract class CompoundButton : Button, ICheckable
    {
        private bool _checked;
        private IOnCheckedChangeListener _listener;

        protected CompoundButton(Context context)
            : base(context)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public virtual bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                {
                    return;
                }
                _checked = value;
                _listener?.OnCheckedChanged(this, value);
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public ColorStateList ButtonTintList { get; set; }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => _listener = listener;

        public virtual void Toggle() => Checked = !Checked;

        /// <summary>A tap toggles the button, then the click handlers run.</summary>
        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            // This stub always returns true. Android returns whether a click handler handled the
            // click.
            return true;
        }

        public void SetButtonTintList(ColorStateList tint) => ButtonTintList = tint;

        public void SetButtonDrawable(int resId)
        {
        }

        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context)
            : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context)
            : base(context)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>A radio button is not unchecked by a tap on itself.</summary>
        public override void Toggle()
        {
            if (!Checked)
            {
                Checked = true;
            }
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context)
            : base(context)
        {
        }

        public Switch(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ColorStateList ThumbTintList { get; set; }

        public ColorStateList TrackTintList { get; set; }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context)
            : base(context)
        {
        }

        public ToggleButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public partial class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context)
            : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs)
        {
        }

        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Orientation Orientation { get; set; }

        public float WeightSum { get; set; }

        /// <summary>
        /// Ignored in this stub. Android uses the gravity to place the layout's children.
        /// </summary>
        public void SetGravity(GravityFlags gravity)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float weight)
                : base(width, height)
            {
                Weight = weight;
            }

            public LayoutParams(ViewGroup.LayoutParams source)
                : base(source)
            {
            }

            public float Weight { get; set; }

            public GravityFlags Gravity { get; set; }
        }
    }

    public enum LayoutRules
    {
        LeftOf = 0,
        RightOf = 1,
        Above = 2,
        Below = 3,
        AlignBaseline = 4,
        AlignLeft = 5,
        AlignTop = 6,
        AlignRight = 7,
        AlignBottom = 8,
        AlignParentLeft = 9,
        AlignParentTop = 10,
        AlignParentRight = 11,
        AlignParentBottom = 12,
        CenterInParent = 13,
        CenterHorizontal = 14,
        CenterVertical = 15,
        StartOf = 16,
        EndOf = 17,
        AlignParentStart = 20,
        AlignParentEnd = 21,
    }

    public partial class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context)
            : base(context)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs)
        {
        }

        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            private readonly Dictionary<LayoutRules, int> _rules = new Dictionary<LayoutRules, int>();

            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source)
                : base(source)
            {
            }

            public void AddRule(LayoutRules verb) => _rules[verb] = -1;

            public void AddRule(LayoutRules verb, int subject) => _rules[verb] = subject;

            public void RemoveRule(LayoutRules verb) => _rules.Remove(verb);

            public int[] GetRules() => Enumerable.Range(0, 22).Select(i => _rules.TryGetValue((LayoutRules)i, out var v) ? v : 0).ToArray();
        }
    }

    public class FrameLayout : FrameLayoutBase
    {
        public FrameLayout(Context context)
            : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs)
        {
        }

        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Drawable Foreground { get; set; }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public LayoutParams(int width, int height, GravityFlags gravity)
                : base(width, height)
            {
                Gravity = gravity;
            }

            public LayoutParams(ViewGroup.LayoutParams source)
                : base(source)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context)
            : base(context)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// This stub doesn't scroll and always reports success. Android scrolls to the top or
        /// bottom edge and returns whether the scroll happened.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) => true;

        /// <summary>
        /// This stub jumps straight to the position. Android animates the scroll.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
    }

    public partial class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context)
            : base(context)
        {
        }

        public HorizontalScrollView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
    }

    public partial class ImageView : View
    {
        public ImageView(Context context)
            : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs)
        {
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>What the view shows: a drawable (a resource, a bitmap or a colour).</summary>
        public Drawable Drawable { get; private set; }

        public int ImageResource { get; private set; }

        /// <summary>
        /// Null until set in this stub. Android's ImageView defaults to FIT_CENTER.
        /// </summary>
        public ScaleType ScaleType { get; set; }

        public ColorStateList ImageTintList { get; set; }

        public bool AdjustViewBounds { get; set; }

        public Matrix ImageMatrix { get; set; } = new Matrix();

        public int ImageAlpha { get; set; } = 255;

        public virtual void SetImageResource(int resId)
        {
            ImageResource = resId;
            Drawable = resId == 0 ? null : Resources.GetDrawable(resId);
        }

        public virtual void SetImageDrawable(Drawable drawable)
        {
            ImageResource = 0;
            Drawable = drawable;
        }

        public virtual void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(Resources, bm));

        public virtual void SetImageURI(Android.Net.Uri uri) => SetImageDrawable(new UriDrawable(uri));

        public void SetColorFilter(Color color) => ColorFilter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcAtop);

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);

        public void SetColorFilter(ColorFilter cf) => ColorFilter = cf;

        public void ClearColorFilter() => ColorFilter = null;

        public ColorFilter ColorFilter { get; private set; }

        public void SetScaleType(ScaleType scaleType) => ScaleType = scaleType;

        public enum ScaleTypeKind
        {
        }
    }

    public sealed class ScaleType : Java.Lang.Object
    {
        private readonly string _name;

        private ScaleType(string name)
        {
            _name = name;
        }

        public static ScaleType Center { get; } = new ScaleType("CENTER");

        public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP");

        public static ScaleType CenterInside { get; } = new ScaleType("CENTER_INSIDE");

        public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER");

        public static ScaleType FitXy { get; } = new ScaleType("FIT_XY");

        public static ScaleType Matrix { get; } = new ScaleType("MATRIX");

        public override string ToString() => _name;
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context)
            : base(context)
        {
            Clickable = true;
        }

        public ImageButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Clickable = true;
        }

        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs)
        {
            Clickable = true;
        }

        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context)
            : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Not clamped in this stub, so any value is kept. Android clamps progress to the range
        /// from Min to Max.
        /// </summary>
        public virtual int Progress { get; set; }

        public int Max { get; set; } = 100;

        public int Min { get; set; }

        public bool Indeterminate { get; set; }

        public ColorStateList ProgressTintList { get; set; }

        public ColorStateList IndeterminateTintList { get; set; }

        public Drawable ProgressDrawable { get; set; }

        public Drawable IndeterminateDrawable { get; set; }

        /// <summary>
        /// The animate flag is ignored in this stub.
        /// </summary>
        public void SetProgress(int progress, bool animate) => Progress = progress;
    }

    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context)
            : base(context)
        {
        }

        protected AbsSeekBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public Drawable Thumb { get; set; }
    }

    public class SeekBar : AbsSeekBar
    {
        private IOnSeekBarChangeListener _listener;
        private int _progress;

        public SeekBar(Context context)
            : base(context)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public override int Progress
        {
            get => _progress;
            set
            {
                var clamped = System.Math.Max(Min, System.Math.Min(Max, value));
                if (clamped == _progress)
                {
                    return;
                }
                _progress = clamped;
                _listener?.OnProgressChanged(this, clamped, false);
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, clamped, false));
            }
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;

        public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;

        public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener listener) => _listener = listener;

        /// <summary>A user's drag to a value: tracking starts, the value changes, tracking stops.</summary>
        public void Drag(int progress)
        {
            _listener?.OnStartTrackingTouch(this);
            StartTrackingTouch?.Invoke(this, new StartTrackingTouchEventArgs(this));
            var clamped = System.Math.Max(Min, System.Math.Min(Max, progress));
            _progress = clamped;
            _listener?.OnProgressChanged(this, clamped, true);
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, clamped, true));
            _listener?.OnStopTrackingTouch(this);
            StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
        }

        public interface IOnSeekBarChangeListener : IJavaObject
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);

            void OnStartTrackingTouch(SeekBar seekBar);

            void OnStopTrackingTouch(SeekBar seekBar);
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }

            public int Progress { get; }

            public bool FromUser { get; }
        }

        public class StartTrackingTouchEventArgs : EventArgs
        {
            public StartTrackingTouchEventArgs(SeekBar seekBar)
            {
                SeekBar = seekBar;
            }

            public SeekBar SeekBar { get; }
        }

        public class StopTrackingTouchEventArgs : EventArgs
        {
            public StopTrackingTouchEventArgs(SeekBar seekBar)
            {
                SeekBar = seekBar;
            }

            public SeekBar SeekBar { get; }
        }
    }

    public class RadioGroup : LinearLayout
    {
        private IOnCheckedChangeListener _listener;
        private int _checkedId = NoId;

        public RadioGroup(Context context)
            : base(context)
        {
        }

        public RadioGroup(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public int CheckedRadioButtonId => _checkedId;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => _listener = listener;

        public override void OnViewAdded(View child)
        {
            base.OnViewAdded(child);
            if (child is RadioButton radio)
            {
                radio.CheckedChange += (s, e) =>
                {
                    if (e.IsChecked)
                    {
                        Check(radio.Id);
                    }
                };
            }
        }

        public void Check(int id)
        {
            if (id == _checkedId)
            {
                return;
            }
            _checkedId = id;
            for (var i = 0; i < ChildCount; i++)
            {
                if (GetChildAt(i) is RadioButton radio)
                {
                    radio.Checked = radio.Id == id;
                }
            }
            _listener?.OnCheckedChanged(this, id);
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }

        public void ClearCheck() => Check(NoId);

        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(RadioGroup group, int checkedId);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; }
        }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        public virtual int ViewTypeCount => 1;

        public virtual int GetItemViewType(int position) => 0;

        public virtual bool HasStableIds => false;

        public virtual bool IsEmpty => Count == 0;

        public event EventHandler Changed;

        public virtual void NotifyDataSetChanged() => Changed?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// This stub raises the same Changed event as NotifyDataSetChanged. Android tells observers
        /// that the data set is invalid, which is separate from a change notice.
        /// </summary>
        public virtual void NotifyDataSetInvalidated() => Changed?.Invoke(this, EventArgs.Empty);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        private readonly List<T> _items;
        private readonly Context _context;

        public ArrayAdapter(Context context, int textViewResourceId)
            : this(context, textViewResourceId, new List<T>())
        {
        }

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            _context = context;
            // This stub copies the caller's items, so later changes to the caller's list don't
            // show in the adapter. Android keeps the caller's list itself, and a list wrapped from
            // an array can't be added to there.
            _items = objects.ToList();
        }

        public ArrayAdapter(Context context, int textViewResourceId, T[] objects)
            : this(context, textViewResourceId, (IList<T>)objects)
        {
        }

        public Context Context => _context;

        public override int Count => _items.Count;

        public override Java.Lang.Object GetItem(int position) => _items[position] as Java.Lang.Object ?? new Java.Lang.String(_items[position]?.ToString());

        public T GetItemValue(int position) => _items[position];

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The layout resource is ignored in this stub, and a plain TextView holds the item's
            // text. Android inflates the given resource.
            var view = convertView as TextView ?? new TextView(_context);
            view.Text = _items[position]?.ToString();
            return view;
        }

        /// <summary>
        /// This stub raises no change notice when items are added or cleared. Android notifies its
        /// observers by default.
        /// </summary>
        public void Add(T item) => _items.Add(item);

        public void Clear() => _items.Clear();

        public void SetDropDownViewResource(int resource)
        {
        }
    }

    public class ArrayAdapter : ArrayAdapter<Java.Lang.Object>
    {
        public ArrayAdapter(Context context, int textViewResourceId)
            : base(context, textViewResourceId)
        {
        }
    }

    /// <summary>A view showing an adapter's items; tapping an item raises ItemClick.</summary>
    public abstract class AdapterView : ViewGroup
    {
        private IOnItemClickListener _itemClickListener;

        protected AdapterView(Context context)
            : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public int SelectedItemPosition { get; protected set; } = -1;

        public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 ? RawAdapter?.GetItem(SelectedItemPosition) : null;

        internal abstract IAdapter RawAdapter { get; }

        public int Count => RawAdapter?.Count ?? 0;

        public View EmptyView { get; set; }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public event EventHandler<NothingSelectedEventArgs> NothingSelected;

        public IOnItemClickListener OnItemClickListener
        {
            get => _itemClickListener;
            set => _itemClickListener = value;
        }

        public Java.Lang.Object GetItemAtPosition(int position) => RawAdapter?.GetItem(position);

        public long GetItemIdAtPosition(int position) => RawAdapter?.GetItemId(position) ?? -1;

        /// <summary>A tap on an item: the item-click listener and handlers run.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            var handled = false;
            if (_itemClickListener != null)
            {
                _itemClickListener.OnItemClick(this, view, position, id);
                handled = true;
            }
            if (ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this, view, position, id));
                handled = true;
            }
            return handled;
        }

        public void PerformItemLongClick(View view, int position, long id) => ItemLongClick?.Invoke(this, new ItemLongClickEventArgs(true, this, view, position, id));

        public virtual void SetSelection(int position)
        {
            SelectedItemPosition = position;
            if (position >= 0)
            {
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, position, GetItemIdAtPosition(position)));
            }
            else
            {
                NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
            }
        }

        /// <summary>The item views the adapter gives for the current items.</summary>
        public IList<View> ItemViews() => Enumerable.Range(0, Count).Select(i => RawAdapter.GetView(i, null, this)).ToList();

        public interface IOnItemClickListener : IJavaObject
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public interface IOnItemSelectedListener : IJavaObject
        {
            void OnItemSelected(AdapterView parent, View view, int position, long id);

            void OnNothingSelected(AdapterView parent);
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }

        public class ItemLongClickEventArgs : ItemClickEventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id)
                : base(parent, view, position, id)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
                : base(parent, view, position, id)
            {
            }
        }

        public class NothingSelectedEventArgs : EventArgs
        {
            public NothingSelectedEventArgs(AdapterView parent)
            {
                Parent = parent;
            }

            public AdapterView Parent { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context)
            : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public virtual T Adapter { get; set; }

        internal override IAdapter RawAdapter => Adapter;
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context context)
            : base(context)
        {
        }

        protected AbsListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ChoiceMode ChoiceMode { get; set; }

        /// <summary>
        /// This stub treats every item as visible at all times. Android's first and last visible
        /// positions follow the scroll position.
        /// </summary>
        public int FirstVisiblePosition => 0;

        public int LastVisiblePosition => Count - 1;

        public void SmoothScrollToPosition(int position)
        {
        }

        /// <summary>
        /// This stub ignores the listener, so scroll callbacks never run.
        /// </summary>
        public void SetOnScrollListener(IOnScrollListener listener)
        {
        }

        public interface IOnScrollListener : IJavaObject
        {
            void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);

            void OnScrollStateChanged(AbsListView view, ScrollState scrollState);
        }
    }

    public enum ScrollState
    {
        Idle = 0,
        TouchScroll = 1,
        Fling = 2,
    }

    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2,
    }

    public class ListView : AbsListView
    {
        public ListView(Context context)
            : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public int DividerHeight { get; set; }

        public Drawable Divider { get; set; }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context)
            : base(context)
        {
        }

        public GridView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public int NumColumns { get; set; }
    }

    /// <summary>
    /// Setting an adapter doesn't select anything in this stub, so SelectedItemPosition stays -1
    /// until SetSelection. Android's spinner selects position 0 when the adapter has items.
    /// </summary>
    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        public Spinner(Context context)
            : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    /// <summary>Toasts shown are kept, so the host can show them.</summary>
    public class Toast : Java.Lang.Object
    {
        private static readonly List<string> ShownTexts = new List<string>();

        public static IReadOnlyList<string> Shown
        {
            get
            {
                lock (ShownTexts)
                {
                    return ShownTexts.ToList();
                }
            }
        }

        public Toast(Context context)
        {
        }

        public string Text { get; private set; }

        public ToastLength Duration { get; set; }

        public View View { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { Text = text, Duration = duration };

        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.GetString(resId), duration);

        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => MakeText(context, text?.ToString(), duration);

        public void SetText(string text) => Text = text;

        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset)
        {
        }

        /// <summary>
        /// This stub only records the text in the static list. Android displays the toast on
        /// screen.
        /// </summary>
        public void Show()
        {
            lock (ShownTexts)
            {
                ShownTexts.Add(Text);
            }
        }

        public void Cancel()
        {
        }
    }

    public class VideoView : SurfaceView, Android.Widget.MediaController.IMediaPlayerControl
    {
        public VideoView(Context context)
            : base(context)
        {
        }

        public VideoView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public VideoView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs)
        {
        }

        public string VideoPath { get; private set; }

        public bool IsPlaying { get; private set; }

        public int CurrentPosition { get; private set; }

        public int Duration => 0;

        public int BufferPercentage => 100;

        public bool CanPause() => true;

        public bool CanSeekBackward() => true;

        public bool CanSeekForward() => true;

        public int AudioSessionId => 0;

        public event EventHandler Prepared;

        public event EventHandler Completion;

        public event EventHandler<Android.Media.MediaPlayer.ErrorEventArgs> Error;

        public void SetVideoPath(string path)
        {
            VideoPath = path;
            // This stub raises Prepared at once, on the caller's thread. Android prepares the
            // video asynchronously and reports readiness later.
            Prepared?.Invoke(this, EventArgs.Empty);
        }

        public void SetVideoURI(Android.Net.Uri uri) => SetVideoPath(uri?.ToString());

        public void SetMediaController(MediaController controller)
        {
        }

        /// <summary>
        /// This stub ignores the listener, so it is never called. Only the Prepared event fires.
        /// </summary>
        public void SetOnPreparedListener(Android.Media.MediaPlayer.IOnPreparedListener listener)
        {
        }

        /// <summary>
        /// This stub only flips IsPlaying, and CurrentPosition moves only through SeekTo. Android
        /// actually plays the video.
        /// </summary>
        public void Start() => IsPlaying = true;

        public void Pause() => IsPlaying = false;

        public void StopPlayback() => IsPlaying = false;

        public void Resume() => IsPlaying = true;

        public void SeekTo(int pos) => CurrentPosition = pos;

        /// <summary>The video plays to its end: the completion handlers run.</summary>
        public void Complete()
        {
            IsPlaying = false;
            Completion?.Invoke(this, EventArgs.Empty);
        }
    }

    public class MediaController : FrameLayout
    {
        public MediaController(Context context)
            : base(context)
        {
        }

        public void SetAnchorView(View view)
        {
        }

        public void SetMediaPlayer(IMediaPlayerControl player)
        {
        }

        public interface IMediaPlayerControl : IJavaObject
        {
            int BufferPercentage { get; }

            int CurrentPosition { get; }

            int Duration { get; }

            bool IsPlaying { get; }

            int AudioSessionId { get; }

            bool CanPause();

            bool CanSeekBackward();

            bool CanSeekForward();

            void Pause();

            void SeekTo(int pos);

            void Start();
        }
    }

    public class PopupWindow : Java.Lang.Object
    {
        public PopupWindow(View contentView, int width, int height)
            : this(contentView, width, height, false)
        {
        }

        /// <summary>
        /// The size and focusable arguments are ignored in this stub.
        /// </summary>
        public PopupWindow(View contentView, int width, int height, bool focusable)
        {
            ContentView = contentView;
        }

        public View ContentView { get; set; }

        public bool IsShowing { get; private set; }

        public bool OutsideTouchable { get; set; }

        public event EventHandler DismissEvent;

        public void ShowAsDropDown(View anchor) => IsShowing = true;

        public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y) => IsShowing = true;

        /// <summary>
        /// This stub raises DismissEvent even when the popup isn't showing. Android returns without
        /// doing anything in that case.
        /// </summary>
        public void Dismiss()
        {
            IsShowing = false;
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public void SetBackgroundDrawable(Drawable background)
        {
        }
    }

    public class Space : View
    {
        public Space(Context context)
            : base(context)
        {
        }

        public Space(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class NumberPicker : LinearLayout
    {
        public NumberPicker(Context context)
            : base(context)
        {
        }

        public NumberPicker(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Not clamped in this stub. Android keeps the value between MinValue and MaxValue.
        /// </summary>
        public int Value { get; set; }

        public int MinValue { get; set; }

        public int MaxValue { get; set; }
    }
}
