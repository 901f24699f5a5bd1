/*
 * Item decoration that gives every item the same left, top and right margin and no bottom margin.
 * The dp value is converted to pixels once, in the constructor.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace LorviNo.Droid.Common.Recycler.Decorators
{
    public class MarginDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _margin;

        public MarginDecoration(int margin)
        {
            var metrics = Resources.System.DisplayMetrics;
            // For example, 8 dp at density 2.75 becomes 22 pixels.
            _margin = (int)(margin * metrics.Density);
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            outRect.Set(_margin, _margin, _margin, 0);
        }
    }
}
