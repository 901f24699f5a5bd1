/*
 * SMS sign-up screen for SignUpUsingSMSViewModel, with its own root layout id and no toolbar. A
 * key handler lets the Enter key run ProceedWithLoginCommand only once, until the activity resumes
 * again.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Binding.BindingContext;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Activities.Base;
using Google.Android.Material.TextField;

namespace LorviNo.Droid.Activities.Login
{
    [Activity(Label = "Zarejestruj się - sms", Theme = "@style/StartScreenTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class SignUpUsingSMSActivity : BaseApplicationMvxActivity<SignUpUsingSMSViewModel, string>
    {
        public override int LayoutId => Resource.Layout.activity_sign_up_using_sms;
        public override int LayoutRootId => Resource.Id.activityRootLayout;
        public override bool ToolbarVisible => false;

        /// <summary>
        /// Set back to true on each OnResume, and set to false after Enter has triggered the
        /// command once.
        /// </summary>
        private bool _enterActive = true;

        [InjectView(Resource.Id.remainingCountTextView)]
        private TextView _remainingCountTextView;

        [InjectView(Resource.Id.editTextPhoneNumber)]
        private TextInputEditText _editTextPhoneNumber;

        protected override void OnResume()
        {
            base.OnResume();
            // Resetting here lets Enter work again after returning to this screen.
            _enterActive = true;
        }

        /// <summary>
        /// The first Enter while _enterActive is true runs the command, marks the event handled,
        /// and blocks further Enters. Any other key, and any Enter after that, is left unhandled.
        /// </summary>
        private void EditTextPhoneNumberOnKeyPress(object sender, View.KeyEventArgs keyEventArgs)
        {
            if (keyEventArgs.KeyCode == Keycode.Enter)
            {
                if (_enterActive)
                {
                    ViewModel.ProceedWithLoginCommand.Execute();
                    keyEventArgs.Handled = true;
                    _enterActive = false;
                    return;
                }
            }

            keyEventArgs.Handled = false;
        }
    }
}
