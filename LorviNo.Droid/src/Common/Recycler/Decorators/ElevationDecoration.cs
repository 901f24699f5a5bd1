/*
 * Item decoration that sets each item view's elevation from a dp value converted with the system
 * display density. The item offsets stay as the base class sets them.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace LorviNo.Droid.Common.Recycler.Decorators
{
    public class ElevationDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _elevationDp;

        public ElevationDecoration(int elevationDp)
        {
            _elevationDp = elevationDp;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);

            var metrics = Resources.System.DisplayMetrics;
            // For example, 3 dp at density 2.75 gives 8.25, which the cast truncates to 8 pixels.
            var boardMargin = (int)(_elevationDp * metrics.Density);
            view.Elevation = boardMargin;
        }
    }
}
