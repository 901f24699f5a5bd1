/*
 * Item decoration that adds a top offset to each item from a dp value converted with the system
 * display density. All other sides get zero.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace LorviNo.Droid.Common.Recycler.Decorators
{
    public class OverlapDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _verticalOverlapDp;

        public OverlapDecoration(int verticalOverlapDp)
        {
            _verticalOverlapDp = verticalOverlapDp;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);
            
            var metrics = Resources.System.DisplayMetrics;
            var overlapHeight = (int)(_verticalOverlapDp * metrics.Density);
            // This replaces whatever the base call set. A positive value pushes items apart, and a
            // negative value gives a negative top offset, so each item is drawn over the one above
            // it.
            outRect.Set(0, overlapHeight, 0, 0);
        }
    }
}
