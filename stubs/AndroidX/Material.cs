// Stand-in for Google's Material Components (Google.Android.Material) and the support-library
// names the app still uses (Android.Support.*): text fields, snackbars the host records, bottom
// sheets whose state changes tell their callbacks, buttons, tabs and app bars that keep their state.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.TextField
{
    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context) { }
        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// Setting Error in this stub only stores the text; it does not turn on ErrorEnabled,
        /// unlike Material, where a non-empty error enables error display.
        /// </summary>
        public string Error { get; set; }

        public bool ErrorEnabled { get; set; }

        public string Hint { get; set; }

        public bool HintEnabled { get; set; } = true;

        public bool PasswordVisibilityToggleEnabled { get; set; }

        public EditText EditText => FindChild<EditText>(this);

        private static T FindChild<T>(ViewGroup group) where T : class
        {
            for (var i = 0; i < group.ChildCount; i++)
            {
                var child = group.GetChildAt(i);
                if (child is T found)
                {
                    return found;
                }
                if (child is ViewGroup inner && FindChild<T>(inner) is T deeper)
                {
                    return deeper;
                }
            }
            return null;
        }
    }

    public class TextInputEditText : AndroidX.AppCompat.Widget.AppCompatEditText
    {
        public TextInputEditText(Context context) : base(context) { }
        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextInputEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected TextInputEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Google.Android.Material.Snackbar
{
    public abstract class BaseTransientBottomBar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;
    }

    /// <summary>A snackbar: its text and action are kept; shown ones are listed for the host; its action runs when pressed.</summary>
    public partial class Snackbar : BaseTransientBottomBar
    {
        private static readonly List<Snackbar> ShownBars = new List<Snackbar>();
        private EventHandler _actionClick;
        private Action<View> _action;

        private Snackbar(View view, string text, int duration)
        {
            Text = text;
            Duration = duration;
            View = new SnackbarLayout(view.Context) { Text = text };
        }

        public static IReadOnlyList<Snackbar> Shown
        {
            get
            {
                lock (ShownBars)
                {
                    return ShownBars.ToList();
                }
            }
        }

        public string Text { get; private set; }

        public string ActionText { get; private set; }

        public int Duration { get; set; }

        public View View { get; }

        public bool IsShown { get; private set; }

        public static Snackbar Make(View view, string text, int duration) => new Snackbar(view, text, duration);

        public static Snackbar Make(View view, int resId, int duration) => new Snackbar(view, view.Context.GetString(resId), duration);

        public static Snackbar Make(View view, Java.Lang.ICharSequence text, int duration) => new Snackbar(view, text?.ToString(), duration);

        public Snackbar SetText(string text)
        {
            Text = text;
            ((SnackbarLayout)View).Text = text;
            return this;
        }

        public Snackbar SetAction(string text, Action<View> action)
        {
            ActionText = text;
            _action = action;
            return this;
        }

        public Snackbar SetAction(string text, View.IOnClickListener listener) => SetAction(text, v => listener.OnClick(v));

        public Snackbar SetAction(int resId, Action<View> action) => SetAction(View.Context.GetString(resId), action);

        /// <summary>
        /// The color is ignored in this stub, unlike Material, which applies it to the action text.
        /// </summary>
        public Snackbar SetActionTextColor(global::Android.Graphics.Color color) => this;

        public Snackbar SetActionTextColor(ColorStateList colors) => this;

        public Snackbar SetDuration(int duration)
        {
            Duration = duration;
            return this;
        }

        /// <summary>
        /// The callback is dropped in this stub, so OnShown and OnDismissed never run, unlike
        /// Material, which calls them as the bar shows and dismisses.
        /// </summary>
        public Snackbar AddCallback(Callback callback) => this;

        /// <summary>
        /// Showing only records the bar. Another shown bar is not dismissed, and Duration never
        /// ends it, unlike Material, which shows one bar at a time and dismisses it after a short
        /// or long timeout.
        /// </summary>
        public void Show()
        {
            IsShown = true;
            lock (ShownBars)
            {
                ShownBars.Add(this);
            }
        }

        public void Dismiss()
        {
            IsShown = false;
            lock (ShownBars)
            {
                ShownBars.Remove(this);
            }
        }

        /// <summary>A tap on the action: it runs and the bar is dismissed.</summary>
        public void PressAction()
        {
            _action?.Invoke(View);
            Dismiss();
        }

        public class Callback : Java.Lang.Object
        {
            public virtual void OnDismissed(Snackbar transientBottomBar, int e)
            {
            }

            public virtual void OnShown(Snackbar sb)
            {
            }
        }
    }
}

namespace Google.Android.Material.BottomSheet
{
    public class BottomSheetBehavior : AndroidX.CoordinatorLayout.Widget.CoordinatorLayout.Behavior
    {
        public const int StateDragging = 1;
        public const int StateSettling = 2;
        public const int StateExpanded = 3;
        public const int StateCollapsed = 4;
        public const int StateHidden = 5;
        public const int StateHalfExpanded = 6;

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, BottomSheetBehavior> Behaviors
            = new System.Runtime.CompilerServices.ConditionalWeakTable<View, BottomSheetBehavior>();

        private readonly List<BottomSheetCallback> _callbacks = new List<BottomSheetCallback>();
        private int _state = StateCollapsed;
        private View _view;

        public BottomSheetBehavior()
        {
        }

        public BottomSheetBehavior(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public int PeekHeight { get; set; }

        public bool Hideable { get; set; }

        public bool SkipCollapsed { get; set; }

        public bool Draggable { get; set; } = true;

        public bool FitToContents { get; set; } = true;

        public int State
        {
            get => _state;
            // The new state takes effect at once with one OnStateChanged and never OnSlide.
            // Dragging, settling, or hidden while not Hideable are accepted here, unlike Material,
            // which animates through settling, rejects dragging and settling, and ignores hidden
            // when not hideable.
            set
            {
                if (_state == value)
                {
                    return;
                }
                _state = value;
                foreach (var callback in _callbacks.ToList())
                {
                    callback.OnStateChanged(_view, value);
                }
            }
        }

        /// <summary>
        /// Any view gets a behavior in this stub, unlike Material, which throws unless the view's
        /// CoordinatorLayout params hold a BottomSheetBehavior.
        /// </summary>
        public static BottomSheetBehavior From(View view) => Behaviors.GetValue(view, v => new BottomSheetBehavior { _view = v });

        public void SetBottomSheetCallback(BottomSheetCallback callback)
        {
            _callbacks.Clear();
            AddBottomSheetCallback(callback);
        }

        public void AddBottomSheetCallback(BottomSheetCallback callback)
        {
            if (callback != null)
            {
                _callbacks.Add(callback);
            }
        }

        public void RemoveBottomSheetCallback(BottomSheetCallback callback) => _callbacks.Remove(callback);

        public abstract class BottomSheetCallback : Java.Lang.Object
        {
            public abstract void OnSlide(View bottomSheet, float slideOffset);

            public abstract void OnStateChanged(View bottomSheet, int newState);
        }
    }

    public class BottomSheetDialog : global::Android.App.Dialog
    {
        public BottomSheetDialog(Context context) : base(context) { }
        public BottomSheetDialog(Context context, int theme) : base(context, theme) { }
    }

    public class BottomSheetDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
    }
}

namespace Google.Android.Material.FloatingActionButton
{
    public partial class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context) { }
        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FloatingActionButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }

        public bool IsOrWillBeShown => Visibility == ViewStates.Visible;

        public bool IsOrWillBeHidden => Visibility != ViewStates.Visible;

        public void Show() => Show(null);

        /// <summary>
        /// Visibility changes with no animation and the listener runs at once, unlike Material,
        /// which calls it when the show animation ends.
        /// </summary>
        public void Show(OnVisibilityChangedListener listener)
        {
            Visibility = ViewStates.Visible;
            listener?.OnShown(this);
        }

        public void Hide() => Hide(null);

        public void Hide(OnVisibilityChangedListener listener)
        {
            Visibility = ViewStates.Gone;
            listener?.OnHidden(this);
        }

        public abstract partial class OnVisibilityChangedListener : Java.Lang.Object
        {
            public virtual void OnShown(FloatingActionButton fab)
            {
            }

            public virtual void OnHidden(FloatingActionButton fab)
            {
            }
        }
    }
}

namespace Google.Android.Material.Tabs
{
    public class TabLayout : HorizontalScrollView
    {
        private readonly List<Tab> _tabs = new List<Tab>();

        public TabLayout(Context context) : base(context) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int TabCount => _tabs.Count;

        public int SelectedTabPosition { get; private set; } = -1;

        public event EventHandler<TabSelectedEventArgs> TabSelected;

        public Tab NewTab() => new Tab(this);

        /// <summary>
        /// The first tab becomes selected without raising TabSelected, unlike Material, which tells
        /// its listeners of that selection.
        /// </summary>
        public void AddTab(Tab tab)
        {
            _tabs.Add(tab);
            if (SelectedTabPosition < 0)
            {
                SelectedTabPosition = 0;
            }
        }

        public Tab GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;

        /// <summary>
        /// SelectedTabPosition keeps its old value here, unlike Material, which clears the selected
        /// tab.
        /// </summary>
        public void RemoveAllTabs() => _tabs.Clear();

        public void SetupWithViewPager(AndroidX.ViewPager.Widget.ViewPager viewPager)
        {
            _tabs.Clear();
            var count = viewPager.Adapter?.Count ?? 0;
            for (var i = 0; i < count; i++)
            {
                AddTab(NewTab().SetText(viewPager.Adapter.GetPageTitleFormatted(i)?.ToString()));
            }
            // Only tab selection drives the pager here. Page changes never select a tab, unlike
            // Material, which also follows the pager.
            TabSelected += (s, e) => viewPager.CurrentItem = e.Tab.Position;
        }

        internal void Select(Tab tab)
        {
            SelectedTabPosition = _tabs.IndexOf(tab);
            // Selecting the already selected tab raises TabSelected again, unlike Material, which
            // reports a reselection instead.
            TabSelected?.Invoke(this, new TabSelectedEventArgs(tab));
        }

        public sealed class Tab : Java.Lang.Object
        {
            private readonly TabLayout _owner;

            internal Tab(TabLayout owner)
            {
                _owner = owner;
            }

            public string Text { get; private set; }

            public View CustomView { get; private set; }

            public int Position => _owner._tabs.IndexOf(this);

            public bool IsSelected => _owner.SelectedTabPosition == Position;

            public Tab SetText(string text)
            {
                Text = text;
                return this;
            }

            public Tab SetCustomView(View view)
            {
                CustomView = view;
                return this;
            }

            /// <summary>
            /// The icon is ignored in this stub.
            /// </summary>
            public Tab SetIcon(int resId) => this;

            public void Select() => _owner.Select(this);
        }

        public class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs(Tab tab)
            {
                Tab = tab;
            }

            public Tab Tab { get; }
        }
    }
}

namespace Google.Android.Material.AppBar
{
    public partial class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context context) : base(context) { }
        public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool Expanded { get; private set; } = true;

        public event EventHandler<OffsetChangedEventArgs> OffsetChanged;

        public void SetExpanded(bool expanded) => SetExpanded(expanded, true);

        public void SetExpanded(bool expanded, bool animate)
        {
            Expanded = expanded;
            // animate is ignored; the offset jumps in one event, unlike Material, which animates
            // and reports offsets along the way.
            OffsetChanged?.Invoke(this, new OffsetChangedEventArgs(this, expanded ? 0 : -Height));
        }

        public class OffsetChangedEventArgs : EventArgs
        {
            public OffsetChangedEventArgs(AppBarLayout appBarLayout, int verticalOffset)
            {
                AppBarLayout = appBarLayout;
                VerticalOffset = verticalOffset;
            }

            public AppBarLayout AppBarLayout { get; }

            public int VerticalOffset { get; }
        }
    }

    public class CollapsingToolbarLayout : FrameLayout
    {
        public CollapsingToolbarLayout(Context context) : base(context) { }
        public CollapsingToolbarLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Title { get; set; }

        public void SetExpandedTitleColor(int color)
        {
        }

        public void SetCollapsedTitleTextColor(int color)
        {
        }

        public void SetContentScrimResource(int resId)
        {
        }
    }
}

namespace Google.Android.Material.Button
{
    public class MaterialButton : AndroidX.AppCompat.Widget.AppCompatButton
    {
        public MaterialButton(Context context) : base(context) { }
        public MaterialButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Android.Support.Design.Widget
{
    public class CollapsingToolbarLayout : Google.Android.Material.AppBar.CollapsingToolbarLayout
    {
        public CollapsingToolbarLayout(Context context) : base(context) { }
        public CollapsingToolbarLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
