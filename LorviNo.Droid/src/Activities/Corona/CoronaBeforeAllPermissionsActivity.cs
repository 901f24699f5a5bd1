/*
 * Hosts the screen for CoronaBeforeAllPermissionsViewModel. It inflates its layout and gives two
 * injected text views a shared movement method for their text. It also replaces the back button
 * with a double-press exit: the first press shows a snackbar with white text and records when it
 * appeared, and a second press within two seconds of that ends the whole process.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using Google.Android.Material.Snackbar;
using System;
using Xamarin.Essentials;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Corona;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Common.Utilities;
using LorviNo.Droid.Extensions.Views;

namespace LorviNo.Droid.Activities.Corona
{
    [Activity(Label = "Ustaw email",
        Theme = "@style/StartScreenTheme",
        WindowSoftInputMode = SoftInput.AdjustResize,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class CoronaBeforeAllPermissionsActivity : BaseApplicationMvxActivity<CoronaBeforeAllPermissionsViewModel, string>
    {
        /// <summary>
        /// Time the exit snackbar was last shown. It starts at DateTime.MinValue, so the very first
        /// back press always takes the snackbar branch.
        /// </summary>
        DateTime _dateBackButtonPressed;

        [InjectView(Resource.Id.layout)]
        RelativeLayout _layout;

        [InjectView(Resource.Id.text_read_more_default)]
        TextView _textPLView;

        [InjectView(Resource.Id.corona_before_permissions_title_3)]
        TextView _textENView;

        public override int LayoutId => Resource.Layout.activity_corona_before_all_permissions;

        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);

            // Both views share the single Instance rather than getting one object each.
            _textPLView.MovementMethod = ExceptionGuardedLinkMovementMethod.Instance;
            _textENView.MovementMethod = ExceptionGuardedLinkMovementMethod.Instance;
        }

        public override void OnBackPressed()
        {
            // Example: if the snackbar was shown at t=10.0 s, a press at t=11.5 s fails 12.0 <
            // 11.5 and exits, while a press at t=12.5 s shows the snackbar again.
            if (_dateBackButtonPressed.AddSeconds(2) < DateTime.Now)
            {
                var snackBar = Snackbar.Make(_layout, UserInterface.TapOnceMoreToExit, Snackbar.LengthShort);
                snackBar.SetActionTextColor(Color.White);
                var snackbarView = snackBar.View;
                var tv = (TextView)snackbarView.FindViewById(Resource.Id.snackbar_text);
                tv.SetTextColor(Color.White);

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    snackBar.Show();
                    // The timestamp is set inside the posted callback, so the two-second window
                    // counts from when the snackbar is shown, not from the press.
                    _dateBackButtonPressed = DateTime.Now;
                });

                return;
            }
            else
            {
                var pid = Android.OS.Process.MyPid();
                // Kills this app's own process instead of just finishing this activity, so every
                // screen of the app goes with it.
                Android.OS.Process.KillProcess(pid);
            }
        }
    }
}
