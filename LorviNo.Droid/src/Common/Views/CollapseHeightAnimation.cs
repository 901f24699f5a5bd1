/*
 * Each frame, ApplyTransformation sets the view's layout height from the interpolated time and
 * requests a layout, and WillChangeBounds returning true tells the animation system that the
 * bounds change.
 */
using Android.Views;
using Android.Views.Animations;

namespace LorviNo.Droid.Common.Views
{
    /// <summary>
    /// Shrinks a view from its initial height to nothing and then hides it (Gone).
    /// </summary>
    public class CollapseHeightAnimation : Animation
    {
        private readonly View _view;
        private readonly int _initialHeight;

        public CollapseHeightAnimation(View view, int initialHeight)
        {
            _view = view;
            _initialHeight = initialHeight;
        }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            if (interpolatedTime >= 1f)
            {
                _view.Visibility = ViewStates.Gone;
                return;
            }

            // With an initial height of 200 and a time of 0.25, the height becomes 200 - 50 = 150.
            // The last frame sets no height; Gone takes the view out of the layout instead.
            _view.LayoutParameters.Height = _initialHeight - (int) (_initialHeight * interpolatedTime);
            _view.RequestLayout();
        }

        public override bool WillChangeBounds() => true;
    }
}
