/*
 * Animator listener that sets the given view to Gone when its animation ends, so it stops taking
 * layout space.
 */
using Android.Animation;
using Android.Views;

namespace LorviNo.Droid.Common.Extensions.ActionWrappers
{
	public class HideViewOnAnimationEndAdapter : AnimatorListenerAdapter
	{
		private readonly View _view;

		public HideViewOnAnimationEndAdapter(View view)
		{
			_view = view;
		}

		public override void OnAnimationEnd(Animator animation)
		{
			_view.Visibility = ViewStates.Gone;
		}
	}
}
