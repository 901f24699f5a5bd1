/*
 * Extension that spins a view forever around its own center, one full turn per second at constant
 * speed.
 */
using Android.Animation;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;

namespace LorviNo.Droid.Common.Views
{
    public static class ViewExtensions
    {
        #region Methods

        public static void AnimateInfiniteRotation(this View view)
        {
            // A repeated call drops the running animation and starts a new one from zero degrees.
            view.ClearAnimation();
            view.StartAnimation(CreateAnimation());
        }

        private static RotateAnimation CreateAnimation()
        {
            RotateAnimation anim = new RotateAnimation
                (0f, 360f, Dimension.RelativeToSelf,
                    0.5f, Dimension.RelativeToSelf, 0.5f)
            {
                Interpolator = new LinearInterpolator(),
                RepeatCount = Animation.Infinite,
                Duration = 1000
            };
            return anim;
        }

        #endregion
    }
}
