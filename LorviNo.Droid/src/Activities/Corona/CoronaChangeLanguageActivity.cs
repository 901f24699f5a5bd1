/*
 * Back-button handling for a portrait activity bound to the language-change view model. When the
 * view model's BackClose flag is off, back runs the save command. When it is on, a first press
 * shows a white-text snackbar and records the time. A second press within two seconds of that time
 * kills the process.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.DrawerLayout.Widget;
using Com.Lilarcor.Cheeseknife;
using Google.Android.Material.Snackbar;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using System;
using Xamarin.Essentials;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Wallet;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Extensions.Views;

namespace LorviNo.Droid.Activities.Corona
{
    [Activity(Label = "Ustaw email",
        Theme = "@style/LorviNoThemeCorona",
        WindowSoftInputMode = SoftInput.AdjustResize,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class CoronaChangeLanguageActivity : BaseApplicationMvxActivity<ChangeLanguageViewModel, string>
    {
        /// <summary>
        /// Starts as DateTime.MinValue, so the first press always shows the hint. It is written
        /// only inside the posted lambda, once the snackbar is shown.
        /// </summary>
        DateTime _dateBackButtonPressed;

        [InjectView(Resource.Id.layout)]
        RelativeLayout _layout;

        public override int LayoutId => Resource.Layout.activity_corona_change_language;

        public override void OnBackPressed()
        {
            // Back exits the app only when the view model allows it; otherwise back saves the
            // chosen language through SaveCommand.
            if (ViewModel.BackClose)
            {
                // Same double-press rule as the permission screens: hint first, then a process
                // kill within 2 seconds.
                if (_dateBackButtonPressed.AddSeconds(2) < DateTime.Now)
                {
                    // The snackbar is anchored to the injected root layout.
                    var snackBar = Snackbar.Make(_layout, UserInterface.TapOnceMoreToExit, Snackbar.LengthShort);
                    snackBar.SetActionTextColor(Color.White);
                    var snackbarView = snackBar.View;
                    // The snackbar's own message view is looked up by id so that the message text
                    // can be white as well as the action text.
                    var tv = (TextView)snackbarView.FindViewById(Resource.Id.snackbar_text);
                    tv.SetTextColor(Color.White);

                    // Example: if the hint is shown at t=0, a press at t=1.5 finds 0+2 not less
                    // than 1.5 and kills the process. A press at t=3 finds 2 < 3 and shows the
                    // hint again.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        snackBar.Show();
                        _dateBackButtonPressed = DateTime.Now;
                    });

                    // Returning here keeps the first press from finishing the activity through the
                    // base back handling.
                    return;
                }
                else
                {
                    // KillProcess ends the whole app process at once, without the usual activity
                    // finish.
                    var pid = Android.OS.Process.MyPid();
                    Android.OS.Process.KillProcess(pid);
                }
            }
            else
            {
                // The save command receives no parameter here.
                ViewModel.SaveCommand.Execute(null);
            }

        }
    }
}
