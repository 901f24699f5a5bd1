/*
 * Hosts the screen for CoronaBeforeLocationPermissionsViewModel, inflating its layout and turning
 * the back button into a double-press exit. The first back press shows a snackbar with white text
 * and records the time inside the main-thread callback. A second press within two seconds of that
 * time kills the app's process.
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
    public class CoronaBeforeLocationPermissionsActivity : BaseApplicationMvxActivity<CoronaBeforeLocationPermissionsViewModel, string>
    {
        /// <summary>
        /// Time the exit snackbar was last shown. Its default of DateTime.MinValue makes the first
        /// back press always show the snackbar.
        /// </summary>
        DateTime _dateBackButtonPressed;

        [InjectView(Resource.Id.layout)]
        RelativeLayout _layout;

        public override int LayoutId => Resource.Layout.activity_corona_before_location_permissions;

        public override void OnBackPressed()
        {
            // Example: snackbar shown at t=5.0 s; a press at t=6.0 s fails 7.0 < 6.0 and exits,
            // while a press at t=8.0 s shows the snackbar again.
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
                    // Recorded when the posted callback runs, so the window starts when the
                    // snackbar appears.
                    _dateBackButtonPressed = DateTime.Now;
                });

                return;
            }
            else
            {
                var pid = Android.OS.Process.MyPid();
                // Ends the whole process rather than just this activity.
                Android.OS.Process.KillProcess(pid);
            }
        }
    }
}
