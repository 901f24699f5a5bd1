/*
 * Simplified login start screen for SimpleStartScreenViewModel. It has a blur overlay built from a
 * screenshot of _blurredView. A back press first goes to HideBlurBackPressedCommand, then to the
 * base commands. Pausing goes through BasePause. Destruction calls the view model's Paused and
 * stops the message observers.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Com.Lilarcor.Cheeseknife;
using System.Collections.Generic;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Activities.Base.BackPressCommands;
using LorviNo.Droid.Common.Extensions;
using LorviNo.Droid.Common.Imaging;
using Android.Runtime;
using Android.Widget;

namespace LorviNo.Droid.Activities.Login
{
    [Activity(Label = "Logowanie", Theme = "@style/StartScreenTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SimpleStartScreenActivity : BaseApplicationMvxActivity<SimpleStartScreenViewModel, string>
    {
        public override int LayoutId => Resource.Layout.activity_simple_start_screen;
        public override int LayoutRootId => Resource.Id.activityRootLayout;
        public override bool ToolbarVisible => false;

        [InjectView(Resource.Id.blurredView)]
        private RelativeLayout _blurredView;

        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);
        }

        /// <summary>
        /// Order matters: HideBlurBackPressedCommand is yielded before all base commands, so it
        /// comes first in the sequence.
        /// </summary>
        protected override IEnumerable<IBackPressedCommand> GetBackPressedCommands()
        {
            yield return new HideBlurBackPressedCommand(this);

            foreach (var item in base.GetBackPressedCommands())
                yield return item;
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
        }

        public override void ShowBlur()
        {
            // Screenshot of the layout behind the blur; its width and height size the combined
            // bitmap.
            var shot = _blurredView.TakeScreenShot();

            // Black with alpha 64 out of 255, about a quarter opacity, drawn over the blurred
            // image.
            BlurringView.OverlayColor = new Android.Graphics.Color(0, 0, 0, 64);
            BlurringView.CombineBitmapsForBlur(shot.Width, shot.Height, new[] { new BitmapToBlur(shot, true) });
            // Base ShowBlur runs only after the blur bitmap is prepared.
            base.ShowBlur();
        }

        protected override void OnPause()
        {
            BasePause();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Null-conditional calls skip the view model and observers when they are null.
            ViewModel?.Paused();
            MessageObservers?.StopObserving();
        }
    }
}
