/*
 * Scales achievement views by where their parent sits on screen. A view drops to 80% when the
 * parent's left edge in the window is left of the screen, or when that edge plus the view's width
 * passes the screen's right side; otherwise it returns to full size. Selection is ignored, normal
 * items report size zero, and both ends get a fixed offset of 75.
 */
using Android.Content;
using Android.Views;
using LorviNo.Core.ViewModels.Achivements;

namespace LorviNo.Droid.Common.Recycler.Helpers
{
	public class SelectedAchievementViewSizeChangeHelper : SelectedViewSizeChangeHelper
	{
		private readonly AchivementProgressViewModel _viewModel;

		public SelectedAchievementViewSizeChangeHelper(Context context, AchivementProgressViewModel viewModel) : base(context)
		{
			_viewModel = viewModel;
			AddFirstItemSpace = true;
			AddLastItemSpace = true;
		}

		protected override void ViewSelectionChanged(int position)
		{
			return;
		}

		protected override int SizeForNormalItem(ViewGroup parent, View view, int position)
		{
			return 0;
		}

		protected override int CalculateSizeOfOffsetForFirstAndLastItem()
		{
			return 75;
		}

		protected override void RecalculateSize(ViewGroup parent, View view, int position, double additionalScale = 1)
		{
			var locationArray = new int[2];
			parent.GetLocationInWindow(locationArray);

			var centerScreenPosition = Context.Resources.DisplayMetrics.WidthPixels / 2;
			var parentCenterPosition = locationArray[0] + (parent.Width / 2) - centerScreenPosition;

			if (locationArray[0] < 0 || locationArray[0] + view.Width > Context.Resources.DisplayMetrics.WidthPixels)
			{
				if(view.ScaleX == 0.8)
					return;
				
				view.ScaleX = 0.8f;
				view.ScaleY = 0.8f;
			}
			else
			{
				if (view.ScaleX == 1)
					return;
				
				view.ScaleX = 1.0f;
				view.ScaleY = 1.0f;
			}
		}
	}
}
