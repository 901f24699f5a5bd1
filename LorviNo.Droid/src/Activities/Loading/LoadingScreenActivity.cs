/*
 * Shows the loading layout with a spinner image that turns without end; the animation starts once
 * the base activity has created the view.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views.Animations;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using LorviNo.Core.ViewModels.Utilities;
using LorviNo.Droid.Activities.Base;

namespace LorviNo.Droid.Activities.Loading
{
    [Activity(Label = "Loading", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoadingScreenActivity : BaseApplicationMvxActivity<LoadingScreenViewModel, string>
    {
        [InjectView(Resource.Id.spinnerImageView)]
        private ImageView _spinner;

        public override int LayoutId => Resource.Layout.activity_loading;

        /// <summary>
        /// Kept in a field so the running animation stays referenced.
        /// </summary>
        private RotateAnimation _rotateAnimation;

        protected override void OnCreateView(Bundle savedInstanceState)
        {
            base.OnCreateView(savedInstanceState);

            _rotateAnimation = CreateAnimation();
            _spinner.StartAnimation(_rotateAnimation);
        }

        /// <summary>
        /// Rotates from 0 to −360 degrees, so counter-clockwise, around the image's center (0.5 of
        /// its own width and height). It turns at constant speed, one turn per 1000 ms, and repeats
        /// forever because RepeatCount −1 means infinite.
        /// </summary>
        private RotateAnimation CreateAnimation()
        {
            var rotateAnimation = new RotateAnimation(
                    0f,
                    -360f,
                    Dimension.RelativeToSelf,
                    0.5f,
                    Dimension.RelativeToSelf,
                    0.5f)
            {
                Interpolator = new LinearInterpolator(),
                RepeatCount = -1,
                Duration = 1000
            };
            return rotateAnimation;
        }
    }
}
