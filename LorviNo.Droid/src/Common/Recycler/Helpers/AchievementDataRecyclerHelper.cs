/*
 * Sizing helper for achievement data lists: each item keeps its own width, selection changes and
 * resizing do nothing, and the first and last items are padded.
 */
using Android.Content;
using Android.Views;
using LorviNo.Droid.Common.Utilities;

namespace LorviNo.Droid.Common.Recycler.Helpers
{
	public class AchievementDataRecyclerHelper : SelectedViewSizeChangeHelper
	{
		public AchievementDataRecyclerHelper(Context context) : base(context)
		{
		}

		protected override void ViewSelectionChanged(int position)
		{
			return;
		}

		protected override int SizeForNormalItem(ViewGroup parent, View view, int position)
		{
			return view.Width;
		}

		protected override int CalculateSizeOfOffsetForFirstAndLastItem()
		{
			var screenMetrics = ScreenHelper.ScreenMetrics();
			// With WidthPixels of 1080 this gives 1080 × 0.03 = 32.4, truncated to 32.
			return (int) (screenMetrics.WidthPixels * 0.03);
		}   

		protected override void RecalculateSize(ViewGroup parent, View view, int position, double additionalScale = 1)
		{
			return; //In case we would like to modify views height
		}
	}
}
