// Stand-in for the parts of AndroidX (and the Android Support names) that LorviNo's Android app
// (LorviNo.Droid) calls and the other stand-in files lack: a behaviour's touch interception in a
// coordinator layout, the search view's close listener, the Support library's
// LinearSmoothScroller, the peer constructors of listeners, behaviours and pager adapters,
// the recycler view's single scroll listener and vertical scroll offset, the circular progress
// drawable, CompoundButtonCompat, and Material's snackbar layout (with its text view
// snackbar_text), the snackbar's action colour as an int and the app bar's scroll range.
using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidX.CoordinatorLayout.Widget
{
    public partial class CoordinatorLayout
    {
        public abstract partial class Behavior
        {
            /// <summary>
            /// True takes the touch away from the child the behaviour is attached to.
            /// </summary>
            public virtual bool OnInterceptTouchEvent(CoordinatorLayout parent, Java.Lang.Object child, MotionEvent ev) => false;
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public partial class SearchView
    {
        private IOnCloseListener _onCloseListener;

        public void SetOnCloseListener(IOnCloseListener listener) => _onCloseListener = listener;

        /// <summary>
        /// Closes the search: the listener may take it over; otherwise the query is cleared.
        /// </summary>
        public void Close()
        {
            if (_onCloseListener != null && _onCloseListener.OnClose())
            {
                return;
            }

            SetQuery(string.Empty, false);
        }

        public interface IOnCloseListener : Android.Runtime.IJavaObject
        {
            bool OnClose();
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class LinearSmoothScroller : AndroidX.RecyclerView.Widget.LinearSmoothScroller
    {
        public LinearSmoothScroller(Context context) : base(context) { }
    }
}

namespace AndroidX.CoordinatorLayout.Widget
{
    public partial class CoordinatorLayout
    {
        public abstract partial class Behavior
        {
            protected Behavior(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        private OnScrollListener _onScrollListener;

        /// <summary>Replaces the scroll listener set this way; those added with AddOnScrollListener stay.</summary>
        public void SetOnScrollListener(OnScrollListener listener)
        {
            if (_onScrollListener != null)
            {
                _scrollListeners.Remove(_onScrollListener);
            }
            _onScrollListener = listener;
            if (listener != null)
            {
                _scrollListeners.Add(listener);
            }
        }

        /// <summary>
        /// How far the list is scrolled down: the heights of the rows above the first one shown
        /// (a row that has no size, since nothing is laid out, counts 48dp).
        /// </summary>
        public int ComputeVerticalScrollOffset()
        {
            var layout = GetLayoutManager();
            if (layout == null || !layout.CanScrollVertically())
            {
                return 0;
            }
            var rowHeight = (int)(48 * Resources.DisplayMetrics.Density);
            return _holders.Take(layout.FirstVisible).Sum(h => h.ItemView.Height > 0 ? h.ItemView.Height : rowHeight);
        }

        public abstract partial class OnScrollListener
        {
            protected OnScrollListener()
            {
            }

            protected OnScrollListener(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }
        }
    }
}

namespace AndroidX.Fragment.App
{
    public abstract partial class FragmentPagerAdapter
    {
        protected FragmentPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    /// <summary>The spinning circle of an indeterminate progress; nothing is drawn.</summary>
    public class CircularProgressDrawable : Android.Graphics.Drawables.Drawable
    {
        public CircularProgressDrawable(Context context)
        {
        }
    }
}

namespace AndroidX.Core.Widget
{
    public static class CompoundButtonCompat
    {
        public static void SetButtonTintList(CompoundButton button, ColorStateList tint) => button.SetButtonTintList(tint);
    }
}

namespace Google.Android.Material.Snackbar
{
    public partial class Snackbar
    {
        public Snackbar SetActionTextColor(int color) => SetActionTextColor(new global::Android.Graphics.Color(color));

        /// <summary>The snackbar's view: a layout with the message in the text view snackbar_text.</summary>
        public class SnackbarLayout : FrameLayout
        {
            private readonly TextView _text;

            public SnackbarLayout(Context context)
                : base(context)
            {
                _text = new TextView(context)
                {
                    Id = context.Resources.GetIdentifier("snackbar_text", "id", context.PackageName) is var id && id != 0 ? id : NoId,
                };
                AddView(_text);
            }

            internal string Text
            {
                get => _text.Text;
                set => _text.Text = value;
            }
        }
    }
}

namespace Google.Android.Material.FloatingActionButton
{
    public partial class FloatingActionButton
    {
        public abstract partial class OnVisibilityChangedListener
        {
            protected OnVisibilityChangedListener()
            {
            }

            protected OnVisibilityChangedListener(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }
        }
    }
}

namespace Google.Android.Material.AppBar
{
    public partial class AppBarLayout
    {
        /// <summary>How far the bar can scroll away: the heights of its children.</summary>
        public int TotalScrollRange => Enumerable.Range(0, ChildCount).Sum(i => GetChildAt(i).Height);
    }
}
