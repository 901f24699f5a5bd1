/*
 * Helpers that act on the current top activity resolved from MvvmCross. One reads that activity's
 * display metrics; the other switches the light-status-bar flag, which sets the colour of the
 * status bar icons.
 */
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using MvvmCross;
using MvvmCross.Platforms.Android;
using LorviNo.Core.Resources;

namespace LorviNo.Droid.Common.Utilities
{
    public static class ScreenHelper
    {

        public static DisplayMetrics ScreenMetrics()
        {
            // The activity is resolved on each call, so the metrics come from whichever activity
            // is on top at that moment.
            var mvxTopActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            var metricsB = new DisplayMetrics();
            mvxTopActivity.Activity.WindowManager.DefaultDisplay.GetMetrics(metricsB);
            return metricsB;
        }

        public static void ChangeStatusBarColor(StatusBarState state)
        {
            var activity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            // The light-status-bar flag exists from API 23 on, so on older devices nothing
            // changes.
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                var visibility = (int)activity.Window.DecorView.SystemUiVisibility;
                if (state == StatusBarState.Auto)
                {
                    // Auto clears the flag, giving light icons; Dark sets it, giving dark icons.
                    // Any other state writes the current value back unchanged.
                    visibility &= ~(int)SystemUiFlags.LightStatusBar;
                }
                else if (state == StatusBarState.Dark)
                {
                    visibility |= (int)SystemUiFlags.LightStatusBar;
                }

                // Only the LightStatusBar bit changes. Every other system UI flag is kept.
                activity.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)visibility;
            }
        }
    }
}
