// Stand-in for Mono.Android's Android.Views namespace: views that keep their state (id, tag,
// visibility, enabled, children, listeners) and raise the events the app handles when tapped or
// touched, view groups, windows with their decor view, the layout inflater, menus, key and
// motion events, surfaces and the property animator (which lands on its end values at once).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        Left = 3,
        Right = 5,
        Top = 48,
        Bottom = 80,
        CenterHorizontal = 1,
        CenterVertical = 16,
        Center = 17,
        Start = 8388611,
        End = 8388613,
        FillHorizontal = 7,
        FillVertical = 112,
        Fill = 119,
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        StateVisible = 4,
        StateAlwaysVisible = 5,
        AdjustUnspecified = 0,
        AdjustResize = 16,
        AdjustPan = 32,
        AdjustNothing = 48,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128,
        Fullscreen = 1024,
        LayoutNoLimits = 512,
        TranslucentStatus = 67108864,
        TranslucentNavigation = 134217728,
        DrawsSystemBarBackgrounds = -2147483648,
        Secure = 8192,
        NotTouchable = 16,
        NotFocusable = 8,
        DimBehind = 2,
        ShowWhenLocked = 524288,
        TurnScreenOn = 2097152,
    }

    [Flags]
    public enum SystemUiFlags
    {
        Visible = 0,
        LowProfile = 1,
        HideNavigation = 2,
        Fullscreen = 4,
        LayoutStable = 256,
        LayoutHideNavigation = 512,
        LayoutFullscreen = 1024,
        Immersive = 2048,
        ImmersiveSticky = 4096,
        LightStatusBar = 8192,
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        PointerDown = 5,
        PointerUp = 6,
        Mask = 255,
    }

    public enum Keycode
    {
        Unknown = 0,
        Back = 4,
        Enter = 66,
        Del = 67,
        Menu = 82,
        Search = 84,
        VolumeUp = 24,
        VolumeDown = 25,
        Camera = 27,
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
        Multiple = 2,
    }

    public enum ShowAsAction
    {
        Never = 0,
        IfRoom = 1,
        Always = 2,
        WithText = 4,
        CollapseActionView = 8,
    }

    public enum LayoutDirection
    {
        Ltr = 0,
        Rtl = 1,
        Inherit = 2,
        Locale = 3,
    }

    public enum ImportantForAccessibility
    {
        Auto = 0,
        Yes = 1,
        No = 2,
        NoHideDescendants = 4,
    }

    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2,
    }

    public enum FocusSearchDirection
    {
        Backward = 1,
        Forward = 2,
        Left = 17,
        Up = 33,
        Right = 66,
        Down = 130,
    }

    public enum FocusablesFlags
    {
        All = 0,
        TouchMode = 1,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648,
    }

    public static class MeasureSpec
    {
        public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;

        public static int GetSize(int measureSpec) => measureSpec & 0x3FFFFFFF;

        public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & unchecked((int)0xC0000000));
    }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }

        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper()
        {
        }

        public ContextThemeWrapper(Context baseContext, int themeResId)
            : base(baseContext)
        {
        }

        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public virtual void SetTheme(int resid)
        {
        }
    }

    /// <summary>A view: it keeps its state and raises its events; nothing is drawn.</summary>
    [Register("android/view/View", DoNotGenerateAcw = true)]
    public partial class View : Java.Lang.Object
    {
        public const int NoId = -1;

        private readonly Dictionary<int, Java.Lang.Object> _keyedTags = new Dictionary<int, Java.Lang.Object>();
        private readonly List<IOnClickListener> _clickListeners = new List<IOnClickListener>();
        private ViewStates _visibility = ViewStates.Visible;
        private bool _enabled = true;
        private IOnClickListener _clickListener;
        private IOnTouchListener _touchListener;
        private IOnLongClickListener _longClickListener;
        private IOnFocusChangeListener _focusListener;
        private ViewTreeObserver _treeObserver;
        private ViewGroup.LayoutParams _layoutParams;
        private bool _focused;
        private int _width;
        private int _height;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs)
            : this(context)
        {
            Attributes = attrs;
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr)
            : this(context, attrs)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : this(context, attrs)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Context Context { get; private set; }

        /// <summary>The XML attributes the view was inflated with, if any.</summary>
        public IAttributeSet Attributes { get; internal set; }

        public int Id { get; set; } = NoId;

        public Java.Lang.Object Tag { get; set; }

        public virtual ViewStates Visibility
        {
            get => _visibility;
            set
            {
                if (_visibility != value)
                {
                    _visibility = value;
                    OnVisibilityChanged(this, value);
                }
            }
        }

        public virtual bool Enabled
        {
            get => _enabled;
            set => _enabled = value;
        }

        public bool Clickable { get; set; }

        public bool LongClickable { get; set; }

        public bool Focusable { get; set; }

        public bool FocusableInTouchMode { get; set; }

        public virtual bool Selected { get; set; }

        public bool Activated { get; set; }

        public bool Pressed { get; set; }

        public bool HapticFeedbackEnabled { get; set; }

        public bool SoundEffectsEnabled { get; set; } = true;

        public bool KeepScreenOn { get; set; }

        public bool NestedScrollingEnabled { get; set; }

        public string ContentDescription { get; set; }

        public float Alpha { get; set; } = 1f;

        public float TranslationX { get; set; }

        public float TranslationY { get; set; }

        public float TranslationZ { get; set; }

        public float ScaleX { get; set; } = 1f;

        public float ScaleY { get; set; } = 1f;

        public float Rotation { get; set; }

        public float RotationX { get; set; }

        public float RotationY { get; set; }

        public float PivotX { get; set; }

        public float PivotY { get; set; }

        public float Elevation { get; set; }

        public virtual float GetX() => Left + TranslationX;

        public virtual float GetY() => Top + TranslationY;

        public virtual void SetX(float x) => TranslationX = x - Left;

        public virtual void SetY(float y) => TranslationY = y - Top;

        public float GetTranslationY() => TranslationY;

        public void SetTranslationY(float y) => TranslationY = y;

        public void SetScaleX(float x) => ScaleX = x;

        public void SetScaleY(float y) => ScaleY = y;

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        public int Width => _width > 0 ? _width : System.Math.Max(0, Right - Left);

        public int Height => _height > 0 ? _height : System.Math.Max(0, Bottom - Top);

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        public int MinimumHeight { get; set; }

        public int MinimumWidth { get; set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public int PaddingStart => PaddingLeft;

        public int PaddingEnd => PaddingRight;

        public int ScrollX { get; set; }

        public int ScrollY { get; set; }

        public virtual Drawable Background { get; set; }

        public Android.Content.Res.ColorStateList BackgroundTintList { get; set; }

        public LayoutDirection LayoutDirection { get; set; }

        public ImportantForAccessibility ImportantForAccessibility { get; set; }

        public StatusBarVisibility SystemUiVisibility { get; set; }

        public LayerType LayerType { get; private set; }

        public IViewParent Parent { get; internal set; }

        public View RootView => Parent is View parent ? parent.RootView : this;

        public bool IsAttachedToWindow { get; private set; }

        /// <summary>
        /// A view with no parent counts as shown here, unlike Android, which returns false for a
        /// view whose chain of parents does not reach a window, so a detached view is never shown
        /// there.
        /// </summary>
        public bool IsShown => Visibility == ViewStates.Visible && (Parent == null || (Parent as View)?.IsShown != false);

        public bool IsFocused => _focused;

        public bool HasFocus => _focused;

        /// <summary>
        /// Always true in this stub, unlike Android, where a view is in touch mode only after the
        /// user last touched the screen rather than using keys or a trackball.
        /// </summary>
        public bool IsInTouchMode => true;

        /// <summary>
        /// Always true in this stub, even before any Layout call, unlike Android, which reports
        /// false until the view has been laid out at least once since it was last attached.
        /// </summary>
        public bool IsLaidOut => true;

        public Resources Resources => Context?.Resources ?? AndroidHost.Resources;

        public Display Display => new Display();

        public Android.Views.Animations.Animation Animation { get; set; }

        public virtual ViewGroup.LayoutParams LayoutParameters
        {
            get => _layoutParams;
            set
            {
                _layoutParams = value;
                if (value != null)
                {
                    if (value.Width > 0)
                    {
                        _width = value.Width;
                    }
                    if (value.Height > 0)
                    {
                        _height = value.Height;
                    }
                }
            }
        }

        public ViewTreeObserver ViewTreeObserver => _treeObserver ??= new ViewTreeObserver();

        public event EventHandler Click;

        public event EventHandler<LongClickEventArgs> LongClick;

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public event EventHandler<KeyEventArgs> KeyPress;

        public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;

        public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;

        public void SetOnClickListener(IOnClickListener listener)
        {
            _clickListener = listener;
            Clickable = true;
        }

        public void SetOnTouchListener(IOnTouchListener listener) => _touchListener = listener;

        public void SetOnLongClickListener(IOnLongClickListener listener)
        {
            _longClickListener = listener;
            LongClickable = true;
        }

        public void SetOnFocusChangeListener(IOnFocusChangeListener listener) => _focusListener = listener;

        public IOnFocusChangeListener OnFocusChangeListener
        {
            get => _focusListener;
            set => _focusListener = value;
        }

        public bool HasOnClickListeners => _clickListener != null || Click != null;

        /// <summary>A tap: the click listener and the Click handlers run.</summary>
        public virtual bool PerformClick()
        {
            var handled = false;
            // Both the listener and the Click handlers run here; in Mono.Android the Click event
            // is carried by the view's one click listener, so SetOnClickListener and Click replace
            // each other rather than both firing.
            if (_clickListener != null)
            {
                _clickListener.OnClick(this);
                handled = true;
            }
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
                handled = true;
            }
            return handled;
        }

        public bool CallOnClick() => PerformClick();

        public virtual bool PerformLongClick()
        {
            if (_longClickListener != null)
            {
                return _longClickListener.OnLongClick(this);
            }
            var args = new LongClickEventArgs(true);
            LongClick?.Invoke(this, args);
            return LongClick != null && args.Handled;
        }

        /// <summary>A touch: the touch listener and handlers see it first, then OnTouchEvent.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (_touchListener != null && Enabled && _touchListener.OnTouch(this, e))
            {
                return true;
            }
            if (Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled)
                {
                    return true;
                }
            }
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // A lone Up is enough to click here, with no earlier Down or pressed state. A disabled
            // clickable view returns false, unlike Android, which still consumes the event and
            // returns true for it.
            if (Enabled && (Clickable || HasOnClickListeners) && e.Action == MotionEventActions.Up)
            {
                return PerformClick();
            }
            return false;
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (KeyPress != null)
            {
                var args = new KeyEventArgs(true, e.KeyCode, e);
                KeyPress(this, args);
                if (args.Handled)
                {
                    return true;
                }
            }
            return OnKeyDown(e.KeyCode, e);
        }

        public bool RequestFocus()
        {
            if (!_focused)
            {
                (RootView.FindFocus())?.ClearFocus();
                _focused = true;
                OnFocusChanged(true, FocusSearchDirection.Forward, null);
            }
            return true;
        }

        public void ClearFocus()
        {
            if (_focused)
            {
                _focused = false;
                OnFocusChanged(false, FocusSearchDirection.Forward, null);
            }
        }

        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            _focusListener?.OnFocusChange(this, gainFocus);
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true, gainFocus));
        }

        public virtual View FindFocus() => _focused ? this : null;

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        public View FindViewById(int id) => id == NoId ? null : FindViewTraversal(v => v.Id == id);

        public View FindViewWithTag(Java.Lang.Object tag) => FindViewTraversal(v => Equals(v.Tag, tag));

        internal virtual View FindViewTraversal(Func<View, bool> match) => match(this) ? this : null;

        public Java.Lang.Object GetTag(int key) => _keyedTags.TryGetValue(key, out var value) ? value : null;

        public void SetTag(int key, Java.Lang.Object tag) => _keyedTags[key] = tag;

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : Resources.GetDrawable(resid);

        public void SetBackgroundDrawable(Drawable background) => Background = background;

        public void SetBackground(Drawable background) => Background = background;

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public void SetPaddingRelative(int start, int top, int end, int bottom) => SetPadding(start, top, end, bottom);

        public void SetLayerType(LayerType layerType, Paint paint) => LayerType = layerType;

        public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

        public void SetMinimumWidth(int minWidth) => MinimumWidth = minWidth;

        public bool Post(Action action) => new Handler(Looper.MainLooper).Post(action);

        public bool Post(Java.Lang.IRunnable action) => Post(action.Run);

        public bool PostDelayed(Action action, long delayMillis) => new Handler(Looper.MainLooper).PostDelayed(action, delayMillis);

        public bool PostDelayed(Java.Lang.IRunnable action, long delayMillis) => PostDelayed(action.Run, delayMillis);

        /// <summary>
        /// Removes nothing and always returns true in this stub, unlike Android, which takes the
        /// pending action off the message queue so it no longer runs.
        /// </summary>
        public bool RemoveCallbacks(Action action) => true;

        public void PostInvalidate()
        {
        }

        public virtual void Invalidate()
        {
        }

        public virtual void RequestLayout()
        {
        }

        public void ForceLayout()
        {
        }

        public void BringToFront()
        {
        }

        public bool PerformHapticFeedback(FeedbackConstants feedbackConstant) => true;

        /// <summary>
        /// A new animator is made on each call, and nothing changes until its Start runs. In
        /// Android, every call returns the view's one animator, which starts by itself on the next
        /// frame.
        /// </summary>
        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

        public void StartAnimation(Android.Views.Animations.Animation animation)
        {
            Animation = animation;
            animation?.RunOn(this);
        }

        public void ClearAnimation() => Animation = null;

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        public void Layout(int l, int t, int r, int b)
        {
            var changed = l != Left || t != Top || r != Right || b != Bottom;
            var oldW = Width;
            var oldH = Height;
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            OnLayout(changed, l, t, r, b);
            if (changed)
            {
                OnSizeChanged(Width, Height, oldW, oldH);
                LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b));
            }
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        public virtual void Draw(Canvas canvas) => OnDraw(canvas);

        protected virtual void DispatchDraw(Canvas canvas)
        {
        }

        protected virtual void OnFinishInflate()
        {
        }

        internal void FinishInflate() => OnFinishInflate();

        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
        }

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        internal virtual void DispatchAttached(bool attached)
        {
            if (IsAttachedToWindow == attached)
            {
                return;
            }
            IsAttachedToWindow = attached;
            if (attached)
            {
                OnAttachedToWindow();
                ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this));
            }
            else
            {
                OnDetachedFromWindow();
                ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this));
            }
        }

        public void GetLocationOnScreen(int[] location)
        {
            // Only the view's own Left plus TranslationX and Top plus TranslationY are used,
            // unlike Android, which adds every parent's offset and the window's position on
            // screen.
            location[0] = (int)GetX();
            location[1] = (int)GetY();
        }

        public void GetLocationInWindow(int[] location) => GetLocationOnScreen(location);

        public bool GetGlobalVisibleRect(Rect r)
        {
            r.Set((int)GetX(), (int)GetY(), (int)GetX() + Width, (int)GetY() + Height);
            return IsShown;
        }

        public bool GetLocalVisibleRect(Rect r)
        {
            r.Set(0, 0, Width, Height);
            return IsShown;
        }

        public void GetHitRect(Rect outRect) => outRect.Set(Left, Top, Right, Bottom);

        public void GetDrawingRect(Rect outRect) => outRect.Set(ScrollX, ScrollY, ScrollX + Width, ScrollY + Height);

        public IList<View> GetFocusables(FocusSearchDirection direction)
        {
            var list = new List<View>();
            CollectFocusables(list);
            return list;
        }

        internal virtual void CollectFocusables(List<View> list)
        {
            if (Focusable && Visibility == ViewStates.Visible)
            {
                list.Add(this);
            }
        }

        public void ScrollTo(int x, int y)
        {
            var oldX = ScrollX;
            var oldY = ScrollY;
            ScrollX = x;
            ScrollY = y;
            RaiseScrollChange(oldX, oldY);
        }

        public void ScrollBy(int x, int y) => ScrollTo(ScrollX + x, ScrollY + y);

        /// <summary>
        /// Always false in this stub, unlike Android, which compares the scroll offset with the
        /// content's scroll range in the given direction.
        /// </summary>
        public bool CanScrollVertically(int direction) => false;

        public IWindowToken WindowToken => IsAttachedToWindow ? new IWindowToken() : null;

        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnLongClickListener : IJavaObject
        {
            bool OnLongClick(View v);
        }

        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnFocusChangeListener : IJavaObject
        {
            void OnFocusChange(View v, bool hasFocus);
        }

        public interface IOnLayoutChangeListener : IJavaObject
        {
            void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom);
        }

        public interface IOnAttachStateChangeListener : IJavaObject
        {
            void OnViewAttachedToWindow(View attachedView);

            void OnViewDetachedFromWindow(View detachedView);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool handled, bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
            {
                Handled = handled;
                KeyCode = keyCode;
                Event = e;
            }

            public bool Handled { get; set; }

            public Keycode KeyCode { get; }

            public KeyEvent Event { get; }
        }

        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }

            public int Left { get; }

            public int Top { get; }

            public int Right { get; }

            public int Bottom { get; }
        }
    }

    public class IWindowToken : Java.Lang.Object
    {
    }

    public enum FeedbackConstants
    {
        LongPress = 0,
        VirtualKey = 1,
        KeyboardTap = 3,
        ContextClick = 6,
    }

    public partial class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context)
            : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public int ChildCount => _children.Count;

        public bool ClipChildren { get; set; }

        public bool ClipToPadding { get; set; }

        public DescendantFocusability DescendantFocusability { get; set; }

        public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;

        public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public int IndexOfChild(View child) => _children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1, child.LayoutParameters);

        public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters);

        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null)
            {
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }
            if (@params != null)
            {
                child.LayoutParameters = @params;
            }
            if (index < 0 || index > _children.Count)
            {
                _children.Add(child);
            }
            else
            {
                _children.Insert(index, child);
            }
            child.Parent = this;
            OnViewAdded(child);
            ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
            if (IsAttachedToWindow)
            {
                child.DispatchAttached(true);
            }
        }

        public virtual void RemoveView(View view)
        {
            if (view != null && _children.Remove(view))
            {
                Detach(view);
            }
        }

        public virtual void RemoveViewAt(int index) => RemoveView(GetChildAt(index));

        public virtual void RemoveAllViews()
        {
            foreach (var child in _children.ToList())
            {
                RemoveView(child);
            }
        }

        public void RemoveAllViewsInLayout() => RemoveAllViews();

        private void Detach(View view)
        {
            view.Parent = null;
            OnViewRemoved(view);
            ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, view));
            if (view.IsAttachedToWindow)
            {
                view.DispatchAttached(false);
            }
        }

        public virtual void OnViewAdded(View child)
        {
        }

        public virtual void OnViewRemoved(View child)
        {
        }

        public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        internal override View FindViewTraversal(Func<View, bool> match)
        {
            if (match(this))
            {
                return this;
            }
            foreach (var child in _children.ToList())
            {
                var found = child.FindViewTraversal(match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public override View FindFocus() => base.FindFocus() ?? _children.Select(c => c.FindFocus()).FirstOrDefault(f => f != null);

        internal override void CollectFocusables(List<View> list)
        {
            base.CollectFocusables(list);
            foreach (var child in _children)
            {
                if (child.Visibility == ViewStates.Visible)
                {
                    child.CollectFocusables(list);
                }
            }
        }

        internal override void DispatchAttached(bool attached)
        {
            base.DispatchAttached(attached);
            foreach (var child in _children.ToList())
            {
                child.DispatchAttached(attached);
            }
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source)
                : this(source.Width, source.Height)
            {
            }

            /// <summary>The layout_width and layout_height of a layout element: match_parent (or
            /// fill_parent), else wrap_content, which the layouts here leave out.</summary>
            public LayoutParams(Context c, IAttributeSet attrs)
                : this(Dimension(attrs, "layout_width"), Dimension(attrs, "layout_height"))
            {
            }

            private static int Dimension(IAttributeSet attrs, string name)
            {
                var value = attrs?.GetAttributeValue("http://schemas.android.com/apk/res/android", name);
                // Any value other than match_parent or fill_parent, including sizes such as 100dp,
                // becomes WrapContent here, unlike Android, which parses dimension values and
                // throws when the attribute is missing.
                return value == "match_parent" || value == "fill_parent" ? MatchParent : WrapContent;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public MarginLayoutParams(LayoutParams source)
                : base(source)
            {
                if (source is MarginLayoutParams margins)
                {
                    SetMargins(margins.LeftMargin, margins.TopMargin, margins.RightMargin, margins.BottomMargin);
                }
            }

            public MarginLayoutParams(Context c, IAttributeSet attrs)
                : base(c, attrs)
            {
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            public int MarginStart
            {
                get => LeftMargin;
                set => LeftMargin = value;
            }

            public int MarginEnd
            {
                get => RightMargin;
                set => RightMargin = value;
            }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }

        public class ChildViewAddedEventArgs : EventArgs
        {
            public ChildViewAddedEventArgs(View parent, View child)
            {
                Parent = parent;
                Child = child;
            }

            public View Parent { get; }

            public View Child { get; }
        }

        public class ChildViewRemovedEventArgs : EventArgs
        {
            public ChildViewRemovedEventArgs(View parent, View child)
            {
                Parent = parent;
                Child = child;
            }

            public View Parent { get; }

            public View Child { get; }
        }
    }

    public enum DescendantFocusability
    {
        BeforeDescendants = 131072,
        AfterDescendants = 262144,
        BlockDescendants = 393216,
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        public bool IsAlive => true;

        public event EventHandler GlobalLayout;

        public event EventHandler<PreDrawEventArgs> PreDraw;

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => _layoutListeners.Add(listener);

        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => _layoutListeners.Remove(listener);

        public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener listener) => _layoutListeners.Remove(listener);

        private readonly List<IOnGlobalLayoutListener> _layoutListeners = new List<IOnGlobalLayoutListener>();

        /// <summary>Tells the global-layout listeners that a layout pass happened.</summary>
        public void DispatchOnGlobalLayout()
        {
            foreach (var listener in _layoutListeners.ToList())
            {
                listener.OnGlobalLayout();
            }
            GlobalLayout?.Invoke(this, EventArgs.Empty);
            PreDraw?.Invoke(this, new PreDrawEventArgs(true));
        }

        public interface IOnGlobalLayoutListener : IJavaObject
        {
            void OnGlobalLayout();
        }

        public class PreDrawEventArgs : EventArgs
        {
            public PreDrawEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }
    }

    public class ViewPropertyAnimator : Java.Lang.Object
    {
        private readonly View _view;
        private readonly List<Action> _changes = new List<Action>();
        private Android.Animation.Animator.IAnimatorListener _listener;
        private Action _endAction;
        private Action _startAction;

        internal ViewPropertyAnimator(View view)
        {
            _view = view;
        }

        private ViewPropertyAnimator Change(Action change)
        {
            _changes.Add(change);
            return this;
        }

        public ViewPropertyAnimator Alpha(float value) => Change(() => _view.Alpha = value);

        public ViewPropertyAnimator TranslationX(float value) => Change(() => _view.TranslationX = value);

        public ViewPropertyAnimator TranslationY(float value) => Change(() => _view.TranslationY = value);

        public ViewPropertyAnimator TranslationYBy(float value) => Change(() => _view.TranslationY += value);

        public ViewPropertyAnimator ScaleX(float value) => Change(() => _view.ScaleX = value);

        public ViewPropertyAnimator ScaleY(float value) => Change(() => _view.ScaleY = value);

        public ViewPropertyAnimator Rotation(float value) => Change(() => _view.Rotation = value);

        public ViewPropertyAnimator RotationBy(float value) => Change(() => _view.Rotation += value);

        public ViewPropertyAnimator X(float value) => Change(() => _view.SetX(value));

        public ViewPropertyAnimator Y(float value) => Change(() => _view.SetY(value));

        /// <summary>
        /// The duration, start delay and interpolator are ignored, because Start sets the end
        /// values at once instead of moving to them over time as Android does.
        /// </summary>
        public ViewPropertyAnimator SetDuration(long duration) => this;

        public ViewPropertyAnimator SetStartDelay(long delay) => this;

        public ViewPropertyAnimator SetInterpolator(Android.Animation.ITimeInterpolator interpolator) => this;

        public ViewPropertyAnimator SetListener(Android.Animation.Animator.IAnimatorListener listener)
        {
            _listener = listener;
            return this;
        }

        public ViewPropertyAnimator WithEndAction(Action action)
        {
            _endAction = action;
            return this;
        }

        public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable action) => WithEndAction(action.Run);

        public ViewPropertyAnimator WithStartAction(Action action)
        {
            _startAction = action;
            return this;
        }

        /// <summary>Lands on the end values at once and tells the listeners, as a finished animation does.</summary>
        public void Start()
        {
            _startAction?.Invoke();
            // Passes null as the animator to the listener, where Android passes the Animator that
            // ran.
            _listener?.OnAnimationStart(null);
            foreach (var change in _changes)
            {
                change();
            }
            _changes.Clear();
            _listener?.OnAnimationEnd(null);
            _endAction?.Invoke();
        }

        public void Cancel() => _changes.Clear();
    }

    public class MotionEvent : Java.Lang.Object
    {
        private readonly float _x;
        private readonly float _y;

        private MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            _x = x;
            _y = y;
        }

        public MotionEventActions Action { get; private set; }

        public MotionEventActions ActionMasked => Action;

        public int PointerCount => 1;

        public long EventTime { get; private set; }

        public long DownTime { get; private set; }

        public float RawX => _x;

        public float RawY => _y;

        public float GetX() => _x;

        public float GetY() => _y;

        public float GetX(int pointerIndex) => _x;

        public float GetY(int pointerIndex) => _y;

        public int GetPointerId(int pointerIndex) => 0;

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
            => new MotionEvent(action, x, y) { DownTime = downTime, EventTime = eventTime };

        public void Recycle()
        {
        }
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; }

        public Keycode KeyCode { get; }
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }

        bool IsVisible { get; }

        IMenuItem SetVisible(bool visible);

        IMenuItem SetTitle(string title);

        IMenuItem SetIcon(int iconRes);

        IMenuItem SetEnabled(bool enabled);
    }

    public interface IMenu : IJavaObject
    {
        int Size();

        IMenuItem GetItem(int index);

        IMenuItem FindItem(int id);

        IMenuItem Add(int groupId, int itemId, int order, string title);

        void Clear();
    }

    public interface ISubMenu : IMenu
    {
    }

    public class MenuInflater : Java.Lang.Object
    {
        /// <summary>
        /// Adds no items in this stub, unlike Android, which fills the menu from the XML menu
        /// resource.
        /// </summary>
        public void Inflate(int menuRes, IMenu menu)
        {
        }
    }

    public class Display : Java.Lang.Object
    {
        /// <summary>
        /// Fixed values in this stub: no rotation and a 1080 by 1920 screen, whatever the device
        /// is, unlike Android, which reports the real display.
        /// </summary>
        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;

        public int Width => 1080;

        public int Height => 1920;

        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = Width;
            outMetrics.HeightPixels = Height;
        }

        public void GetSize(Point outSize) => outSize.Set(Width, Height);

        public void GetRealSize(Point outSize) => GetSize(outSize);

        public void GetRealMetrics(DisplayMetrics outMetrics) => GetMetrics(outMetrics);

        public void GetRectSize(Rect outSize) => outSize.Set(0, 0, Width, Height);
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3,
    }

    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }

        void AddView(View view, ViewGroup.LayoutParams @params);

        void RemoveView(View view);
    }

    internal sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();

        /// <summary>
        /// Adds and removes nothing in this stub, unlike Android, where AddView puts a new window
        /// on screen and RemoveView takes it away.
        /// </summary>
        public void AddView(View view, ViewGroup.LayoutParams @params)
        {
        }

        public void RemoveView(View view)
        {
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams()
            : base(MatchParent, MatchParent)
        {
        }

        public WindowManagerFlags Flags { get; set; }

        public SoftInput SoftInputMode { get; set; }

        public float ScreenBrightness { get; set; } = -1f;

        public float DimAmount { get; set; }

        public GravityFlags Gravity { get; set; }

        public int X { get; set; }

        public int Y { get; set; }

        public int WindowAnimations { get; set; }
    }

    /// <summary>A window: its decor view holds the content view.</summary>
    public class Window : Java.Lang.Object
    {
        private readonly Context _context;
        private readonly ViewGroup _content;
        private readonly WindowManagerLayoutParams _attributes = new WindowManagerLayoutParams();

        internal Window(Context context)
        {
            _context = context;
            DecorView = new DecorViewGroup(context);
            _content = new DecorViewGroup(context) { Id = Android.Resource.Id.Content };
            ((ViewGroup)DecorView).AddView(_content);
        }

        public View DecorView { get; }

        public WindowManagerLayoutParams Attributes
        {
            get => _attributes;
            // The value set here is thrown away, unlike Android, where Window.setAttributes copies
            // it into the window's attributes.
            set
            {
            }
        }

        public int StatusBarColor { get; set; }

        public int NavigationBarColor { get; set; }

        public View CurrentFocus => DecorView.FindFocus();

        public void SetContentView(int layoutResID)
        {
            _content.RemoveAllViews();
            LayoutInflater.From(_context).Inflate(layoutResID, _content, true);
            AttachDecor();
        }

        public void SetContentView(View view)
        {
            _content.RemoveAllViews();
            _content.AddView(view);
            AttachDecor();
        }

        public void AddContentView(View view, ViewGroup.LayoutParams @params)
        {
            _content.AddView(view, @params);
            AttachDecor();
        }

        private void AttachDecor()
        {
            if (!DecorView.IsAttachedToWindow)
            {
                DecorView.DispatchAttached(true);
            }
        }

        internal void DetachDecor() => DecorView.DispatchAttached(false);

        public View FindViewById(int id) => DecorView.FindViewById(id);

        public void AddFlags(WindowManagerFlags flags) => _attributes.Flags |= flags;

        public void ClearFlags(WindowManagerFlags flags) => _attributes.Flags &= ~flags;

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => _attributes.Flags = (_attributes.Flags & ~mask) | (flags & mask);

        public void SetSoftInputMode(SoftInput mode) => _attributes.SoftInputMode = mode;

        public void SetStatusBarColor(Color color) => StatusBarColor = color.ToArgb();

        public void SetNavigationBarColor(Color color) => NavigationBarColor = color.ToArgb();

        /// <summary>
        /// Background, layout size and requested features are ignored in this stub, unlike
        /// Android's Window, which applies them.
        /// </summary>
        public void SetBackgroundDrawable(Drawable drawable)
        {
        }

        public void SetBackgroundDrawableResource(int resId)
        {
        }

        public void SetLayout(int width, int height)
        {
        }

        public void SetGravity(GravityFlags gravity) => _attributes.Gravity = gravity;

        public void SetDimAmount(float amount) => _attributes.DimAmount = amount;

        public void RequestFeature(WindowFeatures featureId)
        {
        }

        private sealed class DecorViewGroup : FrameLayoutBase
        {
            internal DecorViewGroup(Context context)
                : base(context)
            {
            }
        }
    }

    /// <summary>The frame layout behaviour the window's views share with Android.Widget.FrameLayout.</summary>
    public class FrameLayoutBase : ViewGroup
    {
        public FrameLayoutBase(Context context)
            : base(context)
        {
        }

        public FrameLayoutBase(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected FrameLayoutBase(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    public enum WindowFeatures
    {
        NoTitle = 1,
        ActionBar = 8,
        ActionBarOverlay = 9,
        ContentTransitions = 12,
    }

    public interface ISurfaceHolder : IJavaObject
    {
        Surface Surface { get; }

        void AddCallback(ISurfaceHolderCallback callback);

        void RemoveCallback(ISurfaceHolderCallback callback);

        void SetKeepScreenOn(bool screenOn);

        void SetType(SurfaceType type);

        void SetFixedSize(int width, int height);

        Canvas LockCanvas();

        void UnlockCanvasAndPost(Canvas canvas);
    }

    public interface ISurfaceHolderCallback : IJavaObject
    {
        void SurfaceCreated(ISurfaceHolder holder);

        void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height);

        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    public enum SurfaceType
    {
        Normal = 0,
        PushBuffers = 3,
    }

    public class Surface : Java.Lang.Object
    {
        public Surface()
        {
        }

        public Surface(SurfaceTexture texture)
        {
        }

        /// <summary>
        /// Always true in this stub, even after Release, unlike Android, where a surface that is
        /// released or not yet created is not valid.
        /// </summary>
        public bool IsValid => true;

        public void Release()
        {
        }
    }

    public class SurfaceView : View
    {
        private readonly SurfaceHolderImpl _holder;

        public SurfaceView(Context context)
            : base(context)
        {
            _holder = new SurfaceHolderImpl(this);
        }

        public SurfaceView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _holder = new SurfaceHolderImpl(this);
        }

        public SurfaceView(Context context, IAttributeSet attrs, int defStyle)
            : this(context, attrs)
        {
        }

        public ISurfaceHolder Holder => _holder;

        public void SetZOrderOnTop(bool onTop)
        {
        }

        public void SetZOrderMediaOverlay(bool isMediaOverlay)
        {
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The callbacks fire when the view is attached to a window, and SurfaceChanged gets
            // the view's current size, which may still be 0. In Android, they fire once the
            // surface really exists and has been given a size.
            _holder.Created();
        }

        protected override void OnDetachedFromWindow()
        {
            _holder.Destroyed();
            base.OnDetachedFromWindow();
        }

        private sealed class SurfaceHolderImpl : Java.Lang.Object, ISurfaceHolder
        {
            private readonly SurfaceView _view;
            private readonly List<ISurfaceHolderCallback> _callbacks = new List<ISurfaceHolderCallback>();
            private bool _created;

            internal SurfaceHolderImpl(SurfaceView view)
            {
                _view = view;
            }

            public Surface Surface { get; } = new Surface();

            public void AddCallback(ISurfaceHolderCallback callback)
            {
                _callbacks.Add(callback);
                if (_created)
                {
                    callback.SurfaceCreated(this);
                }
            }

            public void RemoveCallback(ISurfaceHolderCallback callback) => _callbacks.Remove(callback);

            public void SetKeepScreenOn(bool screenOn) => _view.KeepScreenOn = screenOn;

            public void SetType(SurfaceType type)
            {
            }

            public void SetFixedSize(int width, int height)
            {
            }

            /// <summary>
            /// Returns a new Canvas every time, even before the surface is created, unlike Android,
            /// which returns null when no surface is ready.
            /// </summary>
            public Canvas LockCanvas() => new Canvas();

            public void UnlockCanvasAndPost(Canvas canvas)
            {
            }

            internal void Created()
            {
                _created = true;
                foreach (var callback in _callbacks.ToList())
                {
                    callback.SurfaceCreated(this);
                    callback.SurfaceChanged(this, Format.Rgba8888, _view.Width, _view.Height);
                }
            }

            internal void Destroyed()
            {
                _created = false;
                foreach (var callback in _callbacks.ToList())
                {
                    callback.SurfaceDestroyed(this);
                }
            }
        }
    }

    public partial class TextureView : View
    {
        public TextureView(Context context)
            : base(context)
        {
        }

        public TextureView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public TextureView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs)
        {
        }

        public bool IsAvailable => SurfaceTexture != null;

        public SurfaceTexture SurfaceTexture { get; set; }

        public ISurfaceTextureListener SurfaceTextureListener { get; set; }

        public void SetTransform(Matrix transform)
        {
        }

        /// <summary>
        /// Returns a blank bitmap in this stub, unlike Android, which copies what the TextureView
        /// currently shows, or returns null when it is not available.
        /// </summary>
        public Bitmap GetBitmap(int width, int height) => Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);

        public interface ISurfaceTextureListener : IJavaObject
        {
            void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height);

            bool OnSurfaceTextureDestroyed(SurfaceTexture surface);

            void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height);

            void OnSurfaceTextureUpdated(SurfaceTexture surface);
        }
    }

    public class GestureDetector : Java.Lang.Object
    {
        private readonly IOnGestureListener _listener;

        public GestureDetector(Context context, IOnGestureListener listener)
        {
            _listener = listener;
        }

        public GestureDetector(IOnGestureListener listener)
        {
            _listener = listener;
        }

        public bool OnTouchEvent(MotionEvent e)
        {
            // Only Down goes to OnDown and Up to OnSingleTapUp, and the Up counts even after
            // movement. Android also detects scrolls, flings, long presses and double taps, and
            // reports a tap only when the finger stayed within the touch slop.
            if (e.Action == MotionEventActions.Down)
            {
                return _listener.OnDown(e);
            }
            if (e.Action == MotionEventActions.Up)
            {
                return _listener.OnSingleTapUp(e);
            }
            return false;
        }

        public interface IOnGestureListener : IJavaObject
        {
            bool OnDown(MotionEvent e);

            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);

            void OnLongPress(MotionEvent e);

            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);

            void OnShowPress(MotionEvent e);

            bool OnSingleTapUp(MotionEvent e);
        }

        public interface IOnDoubleTapListener : IJavaObject
        {
            bool OnDoubleTap(MotionEvent e);

            bool OnDoubleTapEvent(MotionEvent e);

            bool OnSingleTapConfirmed(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDown(MotionEvent e) => false;

            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;

            public virtual void OnLongPress(MotionEvent e)
            {
            }

            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;

            public virtual void OnShowPress(MotionEvent e)
            {
            }

            public virtual bool OnSingleTapUp(MotionEvent e) => false;

            public virtual bool OnDoubleTap(MotionEvent e) => false;

            public virtual bool OnDoubleTapEvent(MotionEvent e) => false;

            public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
        }
    }

    public class ViewConfiguration : Java.Lang.Object
    {
        public static ViewConfiguration Get(Context context) => new ViewConfiguration();

        /// <summary>
        /// A fixed 8 pixels in this stub, unlike Android, which scales the slop by screen density
        /// and device settings.
        /// </summary>
        public int ScaledTouchSlop => 8;

        public static int LongPressTimeout => 500;
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message)
            : base(message)
        {
        }
    }
}
