/*
 * Hosts the screen for CoronaBeforePhotoPermissionsViewModel, inflating its layout and making the
 * back button require two presses to exit. The first press shows a snackbar with white text and
 * stores the moment it was shown. A second press less than two seconds after that moment kills the
 * app's process outright.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Service.VoiceInteraction;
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
    public class CoronaBeforePhotoPermissionsActivity : BaseApplicationMvxActivity<CoronaBeforePhotoPermissionsViewModel, string>
    {
        /// <summary>
        /// Last time the exit snackbar was shown. Its default DateTime.MinValue means the first
        /// back press never exits.
        /// </summary>
        DateTime _dateBackButtonPressed;

        [InjectView(Resource.Id.layout)]
        RelativeLayout _layout;

        public override int LayoutId => Resource.Layout.activity_corona_before_photo_permissions;

        public override void OnBackPressed()
        {
            // Example: shown at t=20.0 s; a press at t=21.9 s fails 22.0 < 21.9 and exits, while a
            // press at t=22.1 s shows the snackbar again.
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
                    // Set in the posted callback, so the two seconds run from display time, not
                    // press time.
                    _dateBackButtonPressed = DateTime.Now;
                });

                return;
            }
            else
            {
                var pid = Android.OS.Process.MyPid();
                // Kills the process, so all of the app's activities end together, not only this
                // one.
                Android.OS.Process.KillProcess(pid);
            }
        }
    }
}
