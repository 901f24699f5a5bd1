/*
 * Makes a RecyclerView list look endless by reporting int.MaxValue items whenever the source holds
 * more than one, and mapping each adapter position back to a source index by modulo. The first
 * time the count rises above one, ItemCount moves the layout manager to the middle of that range
 * so the user can scroll either way. Binding sets each holder's DataContext from the wrapped
 * index. SmoothScrollToPosition turns a source index into a nearby adapter position, counted from
 * the first fully visible row.
 */
using System;
using Android.Support.V7.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Extensions;
using MvvmCross.Droid.Support.V7.RecyclerView.Model;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using LorviNo.Droid.Adapters;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;

namespace LorviNo.Droid.Activities.Main
{
    public abstract class CircleScrollAdapter : BaseAdapter
    {
        private readonly MvvmCross.Droid.Support.V7.RecyclerView.MvxRecyclerView _recyclerView;
        private readonly LinearSmoothScroller _smoothScroller;

        protected CircleScrollAdapter(IMvxAndroidBindingContext bindingContext, MvvmCross.Droid.Support.V7.RecyclerView.MvxRecyclerView recyclerView, LinearSmoothScroller smoothScroller) : base(bindingContext)
        {
            _recyclerView = recyclerView;
            _smoothScroller = smoothScroller;
        }

        /// <summary>
        /// Count returned by the previous ItemCount call, used to spot a rise from zero or one item
        /// to many.
        /// </summary>
        private int _lastCount;

        public sealed override int ItemCount
        {
            get
            {
                // Three items give int.MaxValue, one item gives 1, and an empty source gives 0.
                var count = ItemsSource.Count() > 1 ? int.MaxValue : ItemsSource.Count();

                if (count > 1 && _lastCount <= 1)
                {
                    // Runs only on the rise past one item, so later calls don't keep jumping; the
                    // middle leaves about a billion positions on each side.
                    _recyclerView.GetLayoutManager().ScrollToPosition(int.MaxValue / 2);
                }

                _lastCount = count;

                return count;
            }
        }

        public int GetItemPosition(int itemPosition)
        {
            return GetViewPosition(itemPosition);
        }

        /// <summary>
        /// Position 7 with three items gives 1; an empty source returns -1 instead of dividing by
        /// zero.
        /// </summary>
        protected override int GetViewPosition(int itemsSourcePosition)
        {
            if (ItemsSource.Count() == 0)
            {
                return -1;
            }

            return itemsSourcePosition % ItemsSource.Count();
        }

        public sealed override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            try
            {
                // The event below gets this source index, while OnBindViewHolderExecuted gets the
                // unwrapped adapter position.
                var itemsSourcePosition = GetViewPosition(position);
                var item = GetItem(itemsSourcePosition);
                ((MvvmCross.Droid.Support.V7.RecyclerView.IMvxRecyclerViewHolder)holder).DataContext = item;

                OnMvxViewHolderBound(new MvxViewHolderBoundEventArgs(itemsSourcePosition, item, holder));

                OnBindViewHolderExecuted(holder, position);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Hook for subclasses, called after the holder's DataContext is set and the bound event
        /// raised.
        /// </summary>
        protected virtual void OnBindViewHolderExecuted(RecyclerView.ViewHolder holder, int position)
        {
        }

        private int GetVisibleItemPosition()
        {
            // Assumes a LinearLayoutManager; returns -1 when no row is fully visible.
            return ((LinearLayoutManager) _recyclerView.GetLayoutManager()).FindFirstCompletelyVisibleItemPosition();
        }

        /// <summary>
        /// Example with five items: visible position 1000 maps to index 0, target index 3 gives a
        /// difference of -3, so it scrolls to 1003 within the same cycle.
        /// </summary>
        public void SmoothScrollToPosition(int index)
        {
            var visibleItemPosition = GetVisibleItemPosition();
            var visibleViewsPosition = GetViewPosition(visibleItemPosition);

            // Nothing is fully visible or the source is empty, so there is no anchor to scroll
            // from.
            if (visibleItemPosition == -1 || visibleViewsPosition == -1)
            {
                return;
            }

            var toViewPosition = GetViewPosition(index);

            var positionDifference = visibleViewsPosition - toViewPosition;

            var scrollTo = visibleItemPosition - positionDifference;
            // The one scroller instance is reused, its target reset on every call.
            _smoothScroller.TargetPosition = scrollTo;

            _recyclerView.GetLayoutManager().StartSmoothScroll(_smoothScroller);
        }
    }
}
