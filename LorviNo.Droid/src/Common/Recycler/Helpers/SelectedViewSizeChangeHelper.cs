/*
 * Base class for a horizontal, snapping RecyclerView whose item views grow as they near the screen
 * centre. AttachToRecyclerView adds a linear snap helper, a scroll-change handler and a decoration
 * that pads the first and last items. Each scroll change resizes the scalable sub-views of
 * attached items, then reports the snapped item's position to the subclass and stores it for
 * SmoothScrollTo. Subclasses choose which sub-views scale, the normal item size, the edge padding
 * and what happens on selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using AndroidX.RecyclerView.Widget;
using LorviNo.Core.Utils;
using LorviNo.Droid.Common.Imaging;
using LorviNo.Droid.Fragments.Menu;

namespace LorviNo.Droid.Common.Recycler.Helpers
{
    public abstract class SelectedViewSizeChangeHelper
    {
        protected readonly Context Context;
        /// <summary>
        /// Holds the position last snapped to or scrolled to; SmoothScrollTo measures its distance
        /// from here.
        /// </summary>
        private int _lastPositon;
        private MvxRecyclerView _recyclerView;
        private LinearSmoothScroller _smoothScroller;

        private bool _addFirstItemSpace = true;
        private bool _addLastItemSpace = true;
        
        private LorviNoSnapHelper _snapHelper;
        private FirstLastItemSpaceDecoration _spaceDecorator;


        protected SelectedViewSizeChangeHelper(Context context)
        {
            Context = context;
        }

        public EventHandler<View> SnapFound { get; set; }


        /// <summary>
        /// Changing either edge-space flag rebuilds the decoration at once. Before attachment the
        /// value is only stored, and it is used when AttachToRecyclerView runs.
        /// </summary>
        public bool AddFirstItemSpace
        {
            get => _addFirstItemSpace;
            set
            {
                _addFirstItemSpace = value;
                AttachFirstLastItemDecorator();
            }
        }

        public bool AddLastItemSpace
        {
            get => _addLastItemSpace;
            set
            {
                _addLastItemSpace = value;
                AttachFirstLastItemDecorator();
            }
        }

        /// <summary>
        /// Must run before SmoothScrollTo, which uses the stored recycler directly.
        /// </summary>
        public void AttachToRecyclerView(MvxRecyclerView recyclerView)
        {
            _recyclerView = recyclerView;

            _snapHelper = new LorviNoSnapHelper();
            _snapHelper.AttachToRecyclerView(_recyclerView);
            _snapHelper.SnapViewFound += SnapViewFound;

            _recyclerView.ScrollChange += RecyclerOnScrollChange;
            AttachFirstLastItemDecorator();

            _smoothScroller = new LinearSmoothScroller(Context);
        }


        public void SmoothScrollTo(int position)
        {
            var relativePosition = Math.Abs(position - _lastPositon);

            // Child indices count only attached views, so for a position without an attached child
            // the first child is used. Its width serves as the width of every item.
            var view = _recyclerView.GetChildAt(position) ?? _recyclerView.GetChildAt(0);
            // Going from position 1 to 4 with 200 px wide items scrolls 600 px to the right; going
            // from 4 back to 1 scrolls -600 px.
            var scrollOffset = relativePosition * view.Width;
            var offset = position < _lastPositon ? -scrollOffset : scrollOffset;
            

            _recyclerView.SmoothScrollBy(offset, 0);
            // The stored position changes at once, before the scroll ends; the scroll handler
            // later overwrites it with the snapped position.
            _lastPositon = position;
        }

        /// <summary>
        /// By default only the first child of each item view is scaled.
        /// </summary>
        protected virtual IEnumerable<View> GetScalableViewsList(ViewGroup view)
        {
            yield return view?.GetChildAt(0);
        }

        /// <summary>
        /// Sizes a square sub-view from the horizontal distance between its centre and the middle
        /// of the screen. Within one normal size of the middle, the side is the parent width minus
        /// that distance; anywhere else it is the normal size. additionalScale then multiplies both
        /// sides.
        /// </summary>
        protected virtual void RecalculateSize(ViewGroup parent, View view, int position, double additionalScale = 1)
        {
            var bottomBound = new int[2];
            // Index 0 of the window location is the view's left x coordinate, and half the display
            // width is the screen's horizontal centre.
            view.GetLocationInWindow(bottomBound);
            const int bottomIndex = 0;
            var heightOfScreen = Context.Resources.DisplayMetrics.WidthPixels / 2;
            // Example on a 1080 px screen: a view at x 400 that is 200 wide gives 400 + 100 - 540
            // = -40. With a parent 600 wide and a normal size of 300, that is inside the band, so
            // the side is 600 - 40 = 560.
            var distance = bottomBound[bottomIndex] + view.Width / 2 - heightOfScreen;
            // The new layout params are copied from the current ones and centred with a
            // RelativeLayout rule, which takes effect only when the parent is a RelativeLayout.
            var itemLayoutParams = new RelativeLayout.LayoutParams(view.LayoutParameters);
            itemLayoutParams.AddRule(LayoutRules.CenterInParent);
            var normalSize = SizeForNormalItem(parent, view, position);
            if (distance < normalSize && distance > -normalSize)
            {
                var additionalScaleValue = parent.Width - Math.Abs(distance);
                itemLayoutParams.Width = additionalScaleValue;
                itemLayoutParams.Height = additionalScaleValue;
            }
            else
            {
                itemLayoutParams.Width = normalSize;
                itemLayoutParams.Height = normalSize;
            }

            // Scaling is skipped when the factor is within 0.01 of 1. A factor of 0.5 turns 560
            // into 280.
            if (Math.Abs(additionalScale - 1) > 0.01)
            {
                itemLayoutParams.Width = (int) (additionalScale * itemLayoutParams.Width);
                itemLayoutParams.Height = (int) (additionalScale * itemLayoutParams.Height);
            }
            view.LayoutParameters = itemLayoutParams;
        }

        protected abstract void ViewSelectionChanged(int position);
       
        protected abstract int SizeForNormalItem(ViewGroup parent, View view, int position);

        
        private void SnapViewFound(object sender, View view)
        {
            SnapFound?.Invoke(this, view);
        }

        protected abstract int CalculateSizeOfOffsetForFirstAndLastItem();

        /// <summary>
        /// Removing the previous decoration first keeps only one edge-spacing decoration attached.
        /// The offset is passed as a method, so the decoration can compute it when it needs it.
        /// Returns null before a recycler is attached.
        /// </summary>
        private FirstLastItemSpaceDecoration AttachFirstLastItemDecorator()
        {
            if (_recyclerView == null)
            {
                return null;
            }
            if (_spaceDecorator != null)
            {
                _recyclerView.RemoveItemDecoration(_spaceDecorator);
            }

            _spaceDecorator = new FirstLastItemSpaceDecoration(CalculateSizeOfOffsetForFirstAndLastItem, (int) Orientation.Horizontal,
                firstItem: AddFirstItemSpace, lastItem: AddLastItemSpace);
            _recyclerView.AddItemDecoration(_spaceDecorator);

            return _spaceDecorator;
        }

        /// <summary>
        /// Walks positions up to the adapter's item count but looks children up by index, so only
        /// indices that have an attached child are resized. Sub-views of type FlagImageView get
        /// half the computed size.
        /// </summary>
        private void RecyclerOnScrollChange(object sender, View.ScrollChangeEventArgs scrollChangeEventArgs)
        {
            for (var position = 0; position < _recyclerView.Adapter.ItemsSource.Count(); position++)
            {
                var view = _recyclerView.GetChildAt(position);
                if (view == null)
                {
                    continue;
                }
                
                var parent = view as ViewGroup;
                var subViews = GetScalableViewsList(parent);
                foreach (var subView in subViews)
                {
                    RecalculateSize(parent, subView, position, subView is FlagImageView ? 0.5f : 1);
                }
            }

            // Looking up the snap view also raises SnapFound through the snap helper's handler, so
            // subscribers hear of it on every scroll change.
            var snapView = _snapHelper.FindSnapView(_recyclerView.GetLayoutManager());
            var snapViewPosition = _recyclerView.GetChildLayoutPosition(snapView);
            // A snap view that is not laid out in the list gives -1; then no selection is reported
            // and the stored position stays as it was.
            if (snapViewPosition == -1)
            {
                return;
            }
            ViewSelectionChanged(snapViewPosition);
            _lastPositon = snapViewPosition;
        }
    }
}
