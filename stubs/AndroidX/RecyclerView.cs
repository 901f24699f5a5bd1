// Stand-in for AndroidX RecyclerView: it shows one view holder per adapter item (created and
// bound by the adapter, kept as children), rebuilt when the adapter reports a change (only the
// changed items bound again when it reports a change of items in place); layout managers answer
// positions over those children; decorations and scroll listeners are kept.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView : ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;
        public const int NoPosition = -1;
        public const int Vertical = 1;
        public const int Horizontal = 0;

        private Adapter _adapter;
        private LayoutManager _layout;
        private readonly List<ItemDecoration> _decorations = new List<ItemDecoration>();
        private readonly List<OnScrollListener> _scrollListeners = new List<OnScrollListener>();
        private readonly List<ViewHolder> _holders = new List<ViewHolder>();

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs) { }
        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// ScrollState is never set by this stub and stays idle, unlike AndroidX, which tracks
        /// dragging and settling.
        /// </summary>
        public int ScrollState { get; private set; }

        public bool HasFixedSize { get; set; }

        internal ItemAnimator Animator { get; private set; }

        public int ItemDecorationCount => _decorations.Count;

        public event EventHandler<ScrollEventArgs> Scroll;

        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

        public virtual Adapter GetAdapter() => _adapter;

        public virtual void SetAdapter(Adapter adapter)
        {
            if (_adapter != null)
            {
                // Adapter OnAttachedToRecyclerView and OnDetachedFromRecyclerView are never called
                // here, unlike AndroidX, whose SetAdapter calls them.
                _adapter.Observers.Remove(this);
            }
            _adapter = adapter;
            adapter?.Observers.Add(this);
            Rebuild();
        }

        public LayoutManager GetLayoutManager() => _layout;

        public void SetLayoutManager(LayoutManager layout)
        {
            _layout = layout;
            if (layout != null)
            {
                layout.RecyclerView = this;
            }
        }

        public void SetHasFixedSize(bool hasFixedSize) => HasFixedSize = hasFixedSize;

        public void SetItemAnimator(ItemAnimator animator) => Animator = animator;

        public ItemAnimator GetItemAnimator() => Animator;

        public void AddItemDecoration(ItemDecoration decor) => _decorations.Add(decor);

        public void RemoveItemDecoration(ItemDecoration decor) => _decorations.Remove(decor);

        public ItemDecoration GetItemDecorationAt(int index) => _decorations[index];

        public void AddOnScrollListener(OnScrollListener listener) => _scrollListeners.Add(listener);

        public void RemoveOnScrollListener(OnScrollListener listener) => _scrollListeners.Remove(listener);

        public void ClearOnScrollListeners() => _scrollListeners.Clear();

        public virtual void ScrollToPosition(int position) => ScrollBy(position, false);

        public virtual void SmoothScrollToPosition(int position) => ScrollBy(position, true);

        public void SmoothScrollBy(int dx, int dy) => Scrolled(dx, dy, true);

        private void ScrollBy(int position, bool smooth)
        {
            if (_layout != null)
            {
                _layout.FirstVisible = Math.Max(0, Math.Min(position, (_adapter?.ItemCount ?? 1) - 1));
            }
            // Listeners get dx and dy of zero here, unlike AndroidX, which reports the distance
            // actually scrolled.
            Scrolled(0, 0, smooth);
        }

        /// <summary>A smooth scroll settles and goes idle; a jump (ScrollToPosition) only reports onScrolled.</summary>
        internal void Scrolled(int dx, int dy, bool smooth)
        {
            foreach (var listener in _scrollListeners.ToList())
            {
                if (smooth)
                {
                    listener.OnScrollStateChanged(this, ScrollStateSettling);
                }
                listener.OnScrolled(this, dx, dy);
                if (smooth)
                {
                    listener.OnScrollStateChanged(this, ScrollStateIdle);
                }
            }
            Scroll?.Invoke(this, new ScrollEventArgs(dx, dy));
            if (smooth)
            {
                ScrollStateChanged?.Invoke(this, new ScrollStateChangedEventArgs(ScrollStateIdle));
            }
        }

        public int GetChildAdapterPosition(Android.Views.View child) => _holders.FindIndex(h => h.ItemView == child);

        public int GetChildLayoutPosition(Android.Views.View child) => GetChildAdapterPosition(child);

        public ViewHolder GetChildViewHolder(Android.Views.View child) => _holders.FirstOrDefault(h => h.ItemView == child);

        public ViewHolder FindViewHolderForAdapterPosition(int position) => position >= 0 && position < _holders.Count ? _holders[position] : null;

        public ViewHolder FindViewHolderForLayoutPosition(int position) => FindViewHolderForAdapterPosition(position);

        public Android.Views.View FindContainingItemView(Android.Views.View view)
        {
            for (var v = view; v != null; v = v.Parent as Android.Views.View)
            {
                if (v.Parent == this)
                {
                    return v;
                }
            }
            return null;
        }

        /// <summary>
        /// Always null in this stub, unlike AndroidX, which returns the child under the point.
        /// </summary>
        public Android.Views.View FindChildViewUnder(float x, float y) => null;

        public void InvalidateItemDecorations()
        {
        }

        /// <summary>The item views, one per adapter item.</summary>
        public IReadOnlyList<ViewHolder> ViewHolders => _holders.ToList();

        /// <summary>
        /// Item views reach the window with their list: a list that is not in the window (one a
        /// rebuilt row left behind) lays out no items, as on Android.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            foreach (var holder in _holders)
            {
                _adapter.OnViewAttachedToWindow(holder);
            }
        }

        internal void Rebuild()
        {
            // Old holders are dropped without OnViewDetachedFromWindow or OnViewRecycled. A holder
            // is then made and bound for every item, not just the visible ones, so ChildCount
            // equals ItemCount, unlike AndroidX, which recycles and lays out only what fits.
            RemoveAllViews();
            _holders.Clear();
            if (_adapter == null)
            {
                return;
            }
            var count = _adapter.ItemCount;
            for (var i = 0; i < count; i++)
            {
                var viewType = _adapter.GetItemViewType(i);
                var holder = _adapter.OnCreateViewHolder(this, viewType);
                holder.ItemViewType = viewType;
                holder.Position = i;
                holder.Owner = this;
                _adapter.OnBindViewHolder(holder, i, new List<Java.Lang.Object>());
                _holders.Add(holder);
                if (holder.ItemView.Parent is ViewGroup parent)
                {
                    parent.RemoveView(holder.ItemView);
                }
                AddView(holder.ItemView);
                if (IsAttachedToWindow)
                {
                    _adapter.OnViewAttachedToWindow(holder);
                }
                foreach (var decoration in _decorations)
                {
                    // The offsets are written to a throwaway Rect and never applied, and OnDraw
                    // and OnDrawOver are never called, unlike AndroidX, which uses them in layout
                    // and drawing.
                    decoration.GetItemOffsets(new Rect(), holder.ItemView, this, new State());
                }
            }
        }

        /// <summary>Binds the items of a range again, as Android does on a change of those items only.</summary>
        internal void Rebind(int positionStart, int itemCount)
        {
            if (_adapter == null || _holders.Count != _adapter.ItemCount)
            {
                Rebuild();
                return;
            }
            for (var i = Math.Max(positionStart, 0); i < Math.Min(positionStart + itemCount, _holders.Count); i++)
            {
                var holder = _holders[i];
                var viewType = _adapter.GetItemViewType(i);
                if (viewType != holder.ItemViewType)
                {
                    holder = _adapter.OnCreateViewHolder(this, viewType);
                    holder.ItemViewType = viewType;
                    holder.Position = i;
                    holder.Owner = this;
                    RemoveView(_holders[i].ItemView);
                    _holders[i] = holder;
                    AddView(holder.ItemView, i);
                    if (IsAttachedToWindow)
                    {
                        _adapter.OnViewAttachedToWindow(holder);
                    }
                }
                _adapter.OnBindViewHolder(holder, i, new List<Java.Lang.Object>());
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Observers = new List<RecyclerView>();

            protected Adapter()
            {
            }

            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            public abstract int ItemCount { get; }

            public bool HasStableIds { get; set; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);

            public virtual int GetItemViewType(int position) => 0;

            public virtual long GetItemId(int position) => NoPosition;

            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewRecycled(Java.Lang.Object holder)
            {
            }

            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView)
            {
            }

            public void SetHasStableIds(bool hasStableIds) => HasStableIds = hasStableIds;

            private void Changed()
            {
                foreach (var recycler in Observers.ToList())
                {
                    recycler.Rebuild();
                }
            }

            public void NotifyDataSetChanged() => Changed();

            private void Changed(int positionStart, int itemCount)
            {
                foreach (var recycler in Observers.ToList())
                {
                    recycler.Rebind(positionStart, itemCount);
                }
            }

            public void NotifyItemChanged(int position) => Changed(position, 1);

            /// <summary>
            /// The payload is dropped, so OnBindViewHolder receives an empty payload list, unlike
            /// AndroidX, which passes the payload through.
            /// </summary>
            public void NotifyItemChanged(int position, Java.Lang.Object payload) => Changed(position, 1);

            /// <summary>
            /// Inserts, removals and moves rebuild every item here, unlike AndroidX, which updates
            /// only the affected items and animates them.
            /// </summary>
            public void NotifyItemInserted(int position) => Changed();

            public void NotifyItemRemoved(int position) => Changed();

            public void NotifyItemMoved(int fromPosition, int toPosition) => Changed();

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Changed(positionStart, itemCount);

            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Changed();

            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Changed();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(Android.Views.View itemView)
            {
                ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null");
            }

            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            public Android.Views.View ItemView { get; set; }

            public int ItemViewType { get; internal set; }

            internal int Position { get; set; } = NoPosition;

            internal RecyclerView Owner { get; set; }

            public int AdapterPosition => Position;

            public int LayoutPosition => Position;

            public int BindingAdapterPosition => Position;

            public int AbsoluteAdapterPosition => Position;

            public long ItemId => Owner?.GetAdapter()?.GetItemId(Position) ?? NoPosition;

            public bool IsRecyclable { get; set; } = true;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView RecyclerView { get; set; }

            internal int FirstVisible { get; set; }

            public int ChildCount => RecyclerView?.ChildCount ?? 0;

            public int ItemCount => RecyclerView?.GetAdapter()?.ItemCount ?? 0;

            public Android.Views.View GetChildAt(int index) => RecyclerView?.GetChildAt(index);

            public Android.Views.View FindViewByPosition(int position) => RecyclerView?.FindViewHolderForAdapterPosition(position)?.ItemView;

            public int GetPosition(Android.Views.View view) => RecyclerView?.GetChildAdapterPosition(view) ?? NoPosition;

            public virtual bool CanScrollHorizontally() => false;

            public virtual bool CanScrollVertically() => true;

            public virtual void ScrollToPosition(int position) => FirstVisible = position;

            public virtual void SmoothScrollToPosition(RecyclerView recyclerView, State state, int position) => FirstVisible = position;

            public virtual void StartSmoothScroll(SmoothScroller smoothScroller) => FirstVisible = Math.Max(0, smoothScroller.TargetPosition);

            public virtual bool IsAutoMeasureEnabled => true;
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Rect outRect, Android.Views.View view, RecyclerView parent, State state)
            {
            }

            public virtual void OnDraw(Canvas c, RecyclerView parent, State state)
            {
            }

            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state)
            {
            }
        }

        public abstract partial class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }

            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
            }
        }

        public class State : Java.Lang.Object
        {
            public int ItemCount { get; internal set; }
        }

        public abstract class SmoothScroller : Java.Lang.Object
        {
            public int TargetPosition { get; set; } = NoPosition;
        }

        public abstract class ItemAnimator : Java.Lang.Object
        {
            public long AddDuration { get; set; }

            public long RemoveDuration { get; set; }

            public long ChangeDuration { get; set; }
        }

        public interface IOnItemTouchListener : IJavaObject
        {
        }

        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(int dx, int dy)
            {
                Dx = dx;
                Dy = dy;
            }

            public int Dx { get; }

            public int Dy { get; }
        }

        public class ScrollStateChangedEventArgs : EventArgs
        {
            public ScrollStateChangedEventArgs(int newState)
            {
                NewState = newState;
            }

            public int NewState { get; }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context)
            : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public LinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : this(context)
        {
        }

        public int Orientation { get; set; }

        public bool ReverseLayout { get; set; }

        public bool StackFromEnd { get; set; }

        public override bool CanScrollHorizontally() => Orientation == Horizontal;

        public override bool CanScrollVertically() => Orientation == Vertical;

        public int FindFirstVisibleItemPosition() => ItemCount == 0 ? RecyclerView.NoPosition : FirstVisible;

        public int FindFirstCompletelyVisibleItemPosition() => FindFirstVisibleItemPosition();

        /// <summary>
        /// Always the last item in this stub, unlike AndroidX, which returns the last item on
        /// screen.
        /// </summary>
        public int FindLastVisibleItemPosition() => ItemCount - 1;

        public int FindLastCompletelyVisibleItemPosition() => ItemCount - 1;

        public void ScrollToPositionWithOffset(int position, int offset) => ScrollToPosition(position);
    }

    /// <summary>
    /// No spans are laid out; SpanCount is only stored.
    /// </summary>
    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount)
            : base(context)
        {
            SpanCount = spanCount;
        }

        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout)
            : base(context, orientation, reverseLayout)
        {
            SpanCount = spanCount;
        }

        public int SpanCount { get; set; }
    }

    public class LinearSmoothScroller : RecyclerView.SmoothScroller
    {
        public const int SnapToStart = -1;
        public const int SnapToEnd = 1;
        public const int SnapToAny = 0;

        public LinearSmoothScroller(Context context)
        {
        }

        protected virtual int VerticalSnapPreference => SnapToAny;

        protected virtual int HorizontalSnapPreference => SnapToAny;

        protected virtual float CalculateSpeedPerPixel(Android.Util.DisplayMetrics displayMetrics) => 1f;
    }

    public abstract class SnapHelper : RecyclerView.OnFlingListener
    {
        public RecyclerView AttachedTo { get; private set; }

        /// <summary>
        /// No fling listener is installed here, unlike AndroidX, which hooks the helper into the
        /// list's flings.
        /// </summary>
        public virtual void AttachToRecyclerView(RecyclerView recyclerView) => AttachedTo = recyclerView;

        public abstract int[] CalculateDistanceToFinalSnap(RecyclerView.LayoutManager layoutManager, Android.Views.View targetView);

        public abstract Android.Views.View FindSnapView(RecyclerView.LayoutManager layoutManager);

        public abstract int FindTargetSnapPosition(RecyclerView.LayoutManager layoutManager, int velocityX, int velocityY);

        public override bool OnFling(int velocityX, int velocityY) => false;
    }

    public class LinearSnapHelper : SnapHelper
    {
        /// <summary>
        /// Always zero distance here, unlike AndroidX, which computes how far the target must move
        /// to snap.
        /// </summary>
        public override int[] CalculateDistanceToFinalSnap(RecyclerView.LayoutManager layoutManager, Android.Views.View targetView) => new[] { 0, 0 };

        public override Android.Views.View FindSnapView(RecyclerView.LayoutManager layoutManager)
            => layoutManager.FindViewByPosition(Math.Max(0, layoutManager.FirstVisible));

        public override int FindTargetSnapPosition(RecyclerView.LayoutManager layoutManager, int velocityX, int velocityY) => layoutManager.FirstVisible;
    }

    /// <summary>
    /// PagerSnapHelper snaps exactly as LinearSnapHelper does here, unlike AndroidX, which snaps
    /// one page at a time.
    /// </summary>
    public class PagerSnapHelper : LinearSnapHelper
    {
    }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public DividerItemDecoration(Context context, int orientation)
        {
        }

        /// <summary>
        /// The drawable is ignored and no divider is drawn in this stub.
        /// </summary>
        public void SetDrawable(Android.Graphics.Drawables.Drawable drawable)
        {
        }
    }

    public class DefaultItemAnimator : RecyclerView.ItemAnimator
    {
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public abstract class OnFlingListener : Java.Lang.Object
        {
            public abstract bool OnFling(int velocityX, int velocityY);
        }
    }
}
