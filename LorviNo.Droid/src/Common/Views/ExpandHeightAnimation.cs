using Android.Views;
using Android.Views.Animations;

namespace LorviNo.Droid.Common.Views
{
    /// <summary>
    /// Grows a view from nothing to the target height; at the end the view wraps its content, so
    /// it follows later changes of that content.
    /// </summary>
    public class ExpandHeightAnimation : Animation
    {
        private readonly View _view;
        private readonly int _targetHeight;

        public ExpandHeightAnimation(View view, int targetHeight)
        {
            _view = view;
            _targetHeight = targetHeight;
        }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            _view.LayoutParameters.Height = interpolatedTime >= 1f
                ? ViewGroup.LayoutParams.WrapContent
                : (int) (_targetHeight * interpolatedTime);
            _view.RequestLayout();
        }

        public override bool WillChangeBounds() => true;
    }
}
