/*
 * Adds space before the first item and after the last item of a RecyclerView and none to the
 * others. The space goes on the top and bottom edges for vertical orientation and on the left and
 * right edges for horizontal. The size is either fixed or recomputed from a callback on every
 * offset query.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace LorviNo.Droid.Fragments.Menu
{
    public class FirstLastItemSpaceDecoration : RecyclerView.ItemDecoration {
        private readonly bool _firstItem;
        private readonly bool _lastItem;
        private readonly int _orientation;
        private readonly Func<int> _offsetCalculator;
        private int _offset;

        /// <summary>
        /// Fixed offset in pixels; orientation defaults to vertical and both ends get space unless
        /// turned off.
        /// </summary>
        public FirstLastItemSpaceDecoration(int offset, int orientation = (int) Orientation.Vertical, bool firstItem = true, bool lastItem = true) {
            _offset = offset;
            _orientation = orientation;
            _firstItem = firstItem;
            _lastItem = lastItem;
        }
        
        /// <summary>
        /// The callback is run on each GetItemOffsets call, so the space can follow values that
        /// change at runtime.
        /// </summary>
        public FirstLastItemSpaceDecoration(Func<int> offsetCalculator, int orientation, bool firstItem = true, bool lastItem = true) {
            _offsetCalculator = offsetCalculator;
            _orientation = orientation;
            _firstItem = firstItem;
            _lastItem = lastItem;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            if (_offsetCalculator != null) {
                _offset = _offsetCalculator();
            }
            // Position 0 is tested first, so a one-item list gets only the leading space. For
            // example, with offset 50, vertical orientation and 5 items, item 0 gets top 50, item
            // 4 gets bottom 50 and items 1 to 3 get nothing.
            if (parent.GetChildAdapterPosition(view) == 0 && _firstItem) {
                if (_orientation == (int)Orientation.Horizontal) {
                    outRect.Set(_offset, 0, 0, 0);
                } else {
                    outRect.Set(0, _offset, 0, 0);
                }
            }
            else if (parent.GetChildAdapterPosition(view) == state.ItemCount - 1 && _lastItem) {
                if (_orientation == (int)Orientation.Horizontal) {
                    outRect.Set(0, 0, _offset, 0);
                } else {
                    outRect.Set(0, 0, 0, _offset);
                }
            }
            else {
                // Middle items, and ends whose flag is off, get zero insets.
                outRect.SetEmpty();
            }
        }
    }
}
