// Stand-in for the AndroidX libraries the app calls (AppCompat, Core, RecyclerView, ViewPager,
// CoordinatorLayout, ConstraintLayout, DrawerLayout, SwipeRefreshLayout, Interpolator): widgets
// that keep their state, a recycler view that shows a view holder for each of its adapter's
// items, a view pager that shows its adapter's current page, and the compat helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public ActionBar SupportActionBar { get; private set; }

        /// <summary>
        /// The toolbar argument is ignored and a new ActionBar replaces any earlier one. In
        /// AppCompat the bar wraps the toolbar, so a Title set on it shows in Toolbar.Title; here
        /// it does not.
        /// </summary>
        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar) => SupportActionBar = new ActionBar();

        public virtual bool OnSupportNavigateUp()
        {
            // Always goes back and returns true, where AppCompat navigates to the declared parent
            // activity and returns false when there is none.
            OnBackPressed();
            return true;
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        public string Title { get; set; }

        public bool IsShowing { get; private set; } = true;

        /// <summary>
        /// This and the next two setters do nothing in this stub, unlike AppCompat, which changes
        /// the bar's home button and title display.
        /// </summary>
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
        }

        public void SetDisplayShowTitleEnabled(bool showTitle)
        {
        }

        public void SetHomeAsUpIndicator(int resId)
        {
        }

        public void Hide() => IsShowing = false;

        public void Show() => IsShowing = true;
    }

    public class AppCompatDelegate : Java.Lang.Object
    {
        public static bool CompatVectorFromResourcesEnabled { get; set; }

        public static int DefaultNightMode { get; set; }

        public const int ModeNightNo = 1;
        public const int ModeNightYes = 2;
    }

    public class AlertDialog : Android.App.AlertDialog
    {
        protected AlertDialog(Context context)
            : base(context)
        {
        }

        public new class Builder : Android.App.AlertDialog.Builder
        {
            public Builder(Context context)
                : base(context)
            {
            }

            public Builder(Context context, int themeResId)
                : base(context, themeResId)
            {
            }
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context) : base(context) { }
        public AppCompatTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AppCompatTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class AppCompatEditText : EditText
    {
        public AppCompatEditText(Context context) : base(context) { }
        public AppCompatEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AppCompatEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class AppCompatButton : Button
    {
        public AppCompatButton(Context context) : base(context) { }
        public AppCompatButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AppCompatButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public ColorStateList SupportBackgroundTintList { get; set; }
    }

    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context) : base(context) { }
        public AppCompatImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AppCompatImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class AppCompatImageButton : ImageButton
    {
        public AppCompatImageButton(Context context) : base(context) { }
        public AppCompatImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class AppCompatCheckBox : CheckBox
    {
        public AppCompatCheckBox(Context context) : base(context) { }
        public AppCompatCheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class AppCompatRadioButton : RadioButton
    {
        public AppCompatRadioButton(Context context) : base(context) { }
        public AppCompatRadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context) { }
        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ColorStateList ThumbTintList { get; set; }

        public ColorStateList TrackTintList { get; set; }
    }

    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        public void SetNavigationIcon(int resId)
        {
        }

        public void PerformNavigationClick() => NavigationClick?.Invoke(this, new NavigationClickEventArgs());

        public class NavigationClickEventArgs : EventArgs
        {
        }
    }

    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class LinearLayoutCompat : LinearLayout
    {
        public LinearLayoutCompat(Context context) : base(context) { }
        public LinearLayoutCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class SearchView : LinearLayoutCompat
    {
        public SearchView(Context context) : base(context) { }
        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Query { get; private set; }

        /// <summary>
        /// The submit flag is ignored, where SearchView submits the query when it is true.
        /// </summary>
        public void SetQuery(string query, bool submit) => Query = query;
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);

        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);

        public static ColorStateList GetColorStateList(Context context, int id) => context.Resources.GetColorStateList(id);

        public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);

        public static void StartForegroundService(Context context, Intent intent) => context.StartForegroundService(intent);

        /// <summary>
        /// Gives one entry, the primary directory, where the library gives one per shared storage
        /// volume.
        /// </summary>
        public static Java.IO.File[] GetExternalFilesDirs(Context context, string type) => new[] { context.GetExternalFilesDir(type) };

        public static void StartActivity(Context context, Intent intent, Bundle options) => context.StartActivity(intent);
    }

    /// <summary>Gives files a content URI of the app's provider (file paths stay reachable on the host).</summary>
    public class FileProvider : ContentProvider
    {
        /// <summary>
        /// The authority is ignored and a file: URI of the absolute path comes back, where the
        /// library builds a content: URI under that authority.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
            => Android.Net.Uri.Parse("file://" + file.AbsolutePath);
    }

    public abstract class ContentProvider : Java.Lang.Object
    {
    }
}

namespace AndroidX.Core.Content.Resources
{
    public static class ResourcesCompat
    {
        public static int GetColor(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetColor(id);

        public static Drawable GetDrawable(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetDrawable(id);

        /// <summary>
        /// Always gives the default typeface, whatever the id, where the library loads the font
        /// resource.
        /// </summary>
        public static Typeface GetFont(Context context, int id) => Typeface.Default;
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);

        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) => activity.ShouldShowRequestPermissionRationale(permission);

        public static void FinishAffinity(Activity activity) => activity.FinishAffinity();
    }

    public static class NotificationCompat
    {
        public const int PriorityDefault = 0;
        public const int PriorityHigh = 1;
        public const int PriorityMax = 2;
        public const int PriorityLow = -1;
        public const int DefaultAll = -1;
        public const int DefaultSound = 1;
        public const int DefaultVibrate = 2;
        public const string CategoryMessage = "msg";

        public class Builder : Java.Lang.Object
        {
            private readonly Notification _notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder(Context context, string channelId)
            {
                _notification.ChannelId = channelId;
            }

            public Builder SetContentTitle(string title)
            {
                _notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                _notification.Text = text;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                _notification.ContentIntent = intent;
                return this;
            }

            public Builder SetChannelId(string channelId)
            {
                _notification.ChannelId = channelId;
                return this;
            }

            /// <summary>
            /// This and the setters down to SetProgress ignore their arguments, where the library
            /// applies each one to the notification.
            /// </summary>
            public Builder SetSmallIcon(int icon) => this;

            public Builder SetLargeIcon(Bitmap icon) => this;

            public Builder SetAutoCancel(bool autoCancel) => this;

            public Builder SetOngoing(bool ongoing) => this;

            public Builder SetPriority(int pri) => this;

            public Builder SetVibrate(long[] pattern) => this;

            public Builder SetSound(Android.Net.Uri sound) => this;

            public Builder SetShowWhen(bool show) => this;

            public Builder SetDefaults(int defaults) => this;

            public Builder SetColor(int argb) => this;

            public Builder SetCategory(string category) => this;

            public Builder SetStyle(Style style) => this;

            public Builder SetProgress(int max, int progress, bool indeterminate) => this;

            /// <summary>
            /// The same Notification object comes back on every call, so later setter calls still
            /// change it; the library builds a new one each time.
            /// </summary>
            public Notification Build() => _notification;
        }

        public abstract class Style : Java.Lang.Object
        {
        }

        public class BigTextStyle : Style
        {
            public string Text { get; private set; }

            public BigTextStyle BigText(string cs)
            {
                Text = cs;
                return this;
            }

            public BigTextStyle SetBigContentTitle(string title) => this;
        }
    }

    public class NotificationManagerCompat : Java.Lang.Object
    {
        private readonly NotificationManager _manager;

        private NotificationManagerCompat(Context context)
        {
            _manager = (NotificationManager)context.GetSystemService(Context.NotificationService);
        }

        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat(context);

        public void Notify(int id, Notification notification) => _manager.Notify(id, notification);

        public void Cancel(int id) => _manager.Cancel(id);

        public void CancelAll() => _manager.CancelAll();

        /// <summary>
        /// Always true, where the library reports whether notifications are blocked for the app.
        /// </summary>
        public bool AreNotificationsEnabled() => true;
    }
}

namespace AndroidX.Core.View
{
    public static class ViewCompat
    {
        public static void SetTranslationY(Android.Views.View view, float value) => view.TranslationY = value;

        public static float GetTranslationY(Android.Views.View view) => view.TranslationY;

        public static ViewPropertyAnimatorCompat Animate(Android.Views.View view) => new ViewPropertyAnimatorCompat(view.Animate());

        public static void SetElevation(Android.Views.View view, float elevation) => view.Elevation = elevation;

        public static void SetBackgroundTintList(Android.Views.View view, ColorStateList tint) => view.BackgroundTintList = tint;

        /// <summary>
        /// Always true, even for a view never laid out, unlike the library.
        /// </summary>
        public static bool IsLaidOut(Android.Views.View view) => true;

        public static bool IsAttachedToWindow(Android.Views.View view) => view.IsAttachedToWindow;

        public static void SetNestedScrollingEnabled(Android.Views.View view, bool enabled) => view.NestedScrollingEnabled = enabled;
    }

    public class ViewPropertyAnimatorCompat : Java.Lang.Object
    {
        private readonly ViewPropertyAnimator _animator;

        internal ViewPropertyAnimatorCompat(ViewPropertyAnimator animator)
        {
            _animator = animator;
        }

        public ViewPropertyAnimatorCompat TranslationY(float value)
        {
            _animator.TranslationY(value);
            return this;
        }

        public ViewPropertyAnimatorCompat Alpha(float value)
        {
            _animator.Alpha(value);
            return this;
        }

        public ViewPropertyAnimatorCompat SetDuration(long value)
        {
            _animator.SetDuration(value);
            return this;
        }

        public ViewPropertyAnimatorCompat SetInterpolator(Android.Views.Animations.IInterpolator value)
        {
            _animator.SetInterpolator(value);
            return this;
        }

        public ViewPropertyAnimatorCompat WithLayer() => this;

        public void Start() => _animator.Start();
    }
}

namespace AndroidX.Core.Widget
{
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : base(context) { }
        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        /// <summary>
        /// Scrolls nothing and always returns true, where the library scrolls to the top or bottom
        /// edge.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) => true;

        /// <summary>
        /// Jumps at once and raises ScrollChange once, where the library animates the scroll.
        /// </summary>
        public void SmoothScrollTo(int x, int y)
        {
            var oldX = ScrollX;
            var oldY = ScrollY;
            ScrollTo(x, y);
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, x, y, oldX, oldY));
        }

        public class ScrollChangeEventArgs : EventArgs
        {
            public ScrollChangeEventArgs(NestedScrollView v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
            {
                ScrollX = scrollX;
                ScrollY = scrollY;
                OldScrollX = oldScrollX;
                OldScrollY = oldScrollY;
            }

            public int ScrollX { get; }

            public int ScrollY { get; }

            public int OldScrollX { get; }

            public int OldScrollY { get; }
        }
    }

    public static class TextViewCompat
    {
        /// <summary>
        /// Does nothing, where the library applies the style to the text view.
        /// </summary>
        public static void SetTextAppearance(TextView textView, int resId)
        {
        }
    }

    public static class ImageViewCompat
    {
        public static void SetImageTintList(ImageView view, ColorStateList tintList) => view.ImageTintList = tintList;
    }
}

namespace AndroidX.Core.Graphics.Drawable
{
    public static class DrawableCompat
    {
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) => drawable;

        public static void SetTint(Android.Graphics.Drawables.Drawable drawable, int tint) => drawable.SetTint(tint);
    }
}

namespace AndroidX.Interpolator.View.Animation
{
    public class FastOutSlowInInterpolator : Android.Views.Animations.BaseInterpolator
    {
    }

    public class LinearOutSlowInInterpolator : Android.Views.Animations.BaseInterpolator
    {
    }

    public class FastOutLinearInInterpolator : Android.Views.Animations.BaseInterpolator
    {
    }
}

namespace AndroidX.CoordinatorLayout.Widget
{
    public partial class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context) { }
        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CoordinatorLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }

            public Behavior Behavior { get; set; }

            public GravityFlags Gravity { get; set; }

            public int AnchorId { get; set; }

            public GravityFlags AnchorGravity { get; set; }
        }

        public abstract partial class Behavior : Java.Lang.Object
        {
            protected Behavior()
            {
            }

            protected Behavior(Context context, IAttributeSet attrs)
            {
            }

            public virtual bool LayoutDependsOn(CoordinatorLayout parent, Java.Lang.Object child, Android.Views.View dependency) => false;

            public virtual bool OnDependentViewChanged(CoordinatorLayout parent, Java.Lang.Object child, Android.Views.View dependency) => false;

            public virtual void OnDependentViewRemoved(CoordinatorLayout parent, Java.Lang.Object child, Android.Views.View dependency)
            {
            }

            public virtual bool OnLayoutChild(CoordinatorLayout parent, Java.Lang.Object child, int layoutDirection) => false;

            public virtual bool OnStartNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, Android.Views.View directTargetChild, Android.Views.View target, int axes, int type) => false;

            public virtual void OnNestedPreScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, Android.Views.View target, int dx, int dy, int[] consumed, int type)
            {
            }
        }
    }
}

namespace AndroidX.ConstraintLayout.Widget
{
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : base(context) { }
        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
        }
    }

    public class Guideline : Android.Views.View
    {
        public Guideline(Context context) : base(context) { }
        public Guideline(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    public class DrawerLayout : ViewGroup
    {
        private readonly HashSet<int> _open = new HashSet<int>();

        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public const int LockModeUnlocked = 0;
        public const int LockModeLockedClosed = 1;

        public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;

        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;

        /// <summary>
        /// Gravities are kept as the exact numbers passed, so opening with Start and asking with
        /// Left gives false here; the library resolves both to the same drawer.
        /// </summary>
        public bool IsDrawerOpen(int gravity) => _open.Contains(gravity);

        /// <summary>
        /// True when any drawer is open, not just the given one as in the library.
        /// </summary>
        public bool IsDrawerOpen(Android.Views.View drawer) => _open.Count > 0;

        /// <summary>
        /// The event fires at once with a null view, even when the drawer is already open. The
        /// library raises it after the slide, with the drawer view, and only on a change of state.
        /// </summary>
        public void OpenDrawer(int gravity)
        {
            _open.Add(gravity);
            DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs(null));
        }

        public void OpenDrawer(GravityFlags gravity) => OpenDrawer((int)gravity);

        public void CloseDrawer(int gravity)
        {
            _open.Remove(gravity);
            DrawerClosed?.Invoke(this, new DrawerClosedEventArgs(null));
        }

        public void CloseDrawer(GravityFlags gravity) => CloseDrawer((int)gravity);

        public void CloseDrawers()
        {
            foreach (var gravity in _open.ToList())
            {
                CloseDrawer(gravity);
            }
        }

        public void SetDrawerLockMode(int lockMode)
        {
        }

        /// <summary>
        /// The listener is never stored or called, unlike the library.
        /// </summary>
        public void AddDrawerListener(IDrawerListener listener)
        {
        }

        public interface IDrawerListener : IJavaObject
        {
            void OnDrawerClosed(Android.Views.View drawerView);

            void OnDrawerOpened(Android.Views.View drawerView);

            void OnDrawerSlide(Android.Views.View drawerView, float slideOffset);

            void OnDrawerStateChanged(int newState);
        }

        public class DrawerOpenedEventArgs : EventArgs
        {
            public DrawerOpenedEventArgs(Android.Views.View drawerView)
            {
                DrawerView = drawerView;
            }

            public Android.Views.View DrawerView { get; }
        }

        public class DrawerClosedEventArgs : EventArgs
        {
            public DrawerClosedEventArgs(Android.Views.View drawerView)
            {
                DrawerView = drawerView;
            }

            public Android.Views.View DrawerView { get; }
        }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        private IOnRefreshListener _listener;
        private float _downY;

        public SwipeRefreshLayout(Context context) : base(context) { }
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool Refreshing { get; set; }

        public event EventHandler Refresh;

        public void SetOnRefreshListener(IOnRefreshListener listener) => _listener = listener;

        public void SetColorSchemeResources(params int[] colorResIds)
        {
        }

        public void SetColorSchemeColors(params int[] colors)
        {
        }

        /// <summary>
        /// A finger drawn downwards over the layout pulls it: lifted lower than it went down, it
        /// refreshes, unless the layout is disabled or already refreshing.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            // Any lift lower than the touch-down refreshes, however short the pull, where the
            // library needs the pull to pass a distance threshold.
            if (e.Action == MotionEventActions.Down)
            {
                _downY = e.GetY();
            }
            else if (e.Action == MotionEventActions.Up && e.GetY() > _downY && !Refreshing)
            {
                PerformRefresh();
            }
            return Enabled;
        }

        /// <summary>A pull to refresh: the spinner shows and the refresh handlers run.</summary>
        public void PerformRefresh()
        {
            Refreshing = true;
            _listener?.OnRefresh();
            Refresh?.Invoke(this, EventArgs.Empty);
        }

        public interface IOnRefreshListener : IJavaObject
        {
            void OnRefresh();
        }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new Java.Lang.UnsupportedOperationException("Required method instantiateItem was not overridden");

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;

        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;

        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        public virtual void StartUpdate(ViewGroup container)
        {
        }

        public virtual void FinishUpdate(ViewGroup container)
        {
        }

        internal event EventHandler Changed;

        public virtual void NotifyDataSetChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A pager: its adapter's current page is instantiated and shown; changing the page raises PageSelected.</summary>
    public class ViewPager : ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        private PagerAdapter _adapter;
        private int _current;
        private readonly List<IOnPageChangeListener> _listeners = new List<IOnPageChangeListener>();

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter = value;
                _current = 0;
                if (value != null)
                {
                    value.Changed += (s, e) => Populate();
                }
                Populate();
            }
        }

        public int CurrentItem
        {
            get => _current;
            set => SetCurrentItem(value, true);
        }

        public int OffscreenPageLimit { get; set; } = 1;

        public int PageMargin { get; set; }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;

        public event EventHandler<PageScrolledEventArgs> PageScrolled;

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            // An out-of-range item is ignored, where the library clamps it to the first or last
            // page. smoothScroll is unused, and PageScrolled and PageScrollStateChanged are never
            // raised.
            if (_adapter == null || item < 0 || item >= _adapter.Count || item == _current)
            {
                return;
            }
            _current = item;
            Populate();
            foreach (var listener in _listeners.ToList())
            {
                listener.OnPageSelected(item);
            }
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => _listeners.Add(listener);

        public void RemoveOnPageChangeListener(IOnPageChangeListener listener) => _listeners.Remove(listener);

        public void ClearOnPageChangeListeners() => _listeners.Clear();

        public void SetPageTransformer(bool reverseDrawingOrder, IPageTransformer transformer)
        {
        }

        /// <summary>
        /// Only the current page is instantiated: OffscreenPageLimit is unused and DestroyItem is
        /// never called. Other children are set to Gone rather than laid out side by side as in the
        /// library.
        /// </summary>
        private void Populate()
        {
            if (_adapter == null || _adapter.Count == 0)
            {
                return;
            }
            _adapter.StartUpdate(this);
            var item = _adapter.InstantiateItem(this, _current);
            _adapter.SetPrimaryItem(this, _current, item);
            _adapter.FinishUpdate(this);
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                child.Visibility = _adapter.IsViewFromObject(child, item) ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrollStateChanged(int state);

            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);

            void OnPageSelected(int position);
        }

        public interface IPageTransformer : IJavaObject
        {
            void TransformPage(Android.Views.View page, float position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }

        public class PageScrollStateChangedEventArgs : EventArgs
        {
            public PageScrollStateChangedEventArgs(int state)
            {
                State = state;
            }

            public int State { get; }
        }

        public class PageScrolledEventArgs : EventArgs
        {
            public PageScrolledEventArgs(int position, float positionOffset, int positionOffsetPixels)
            {
                Position = position;
                PositionOffset = positionOffset;
                PositionOffsetPixels = positionOffsetPixels;
            }

            public int Position { get; }

            public float PositionOffset { get; }

            public int PositionOffsetPixels { get; }
        }
    }
}
