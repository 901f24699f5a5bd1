/*
 * Screen for reminding a password by phone number. It gives the layout and injects a phone input
 * and a remaining-count label, but sets no bindings or handlers of its own.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Binding.BindingContext;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Activities.Base;
using Google.Android.Material.TextField;

namespace LorviNo.Droid.Activities.Login
{
    /// <summary>
    /// Phone-based password reminder; AdjustResize keeps the input visible above the keyboard.
    /// </summary>
    [Activity(Label = "Przypomnij hasło za pomocą sms", Theme = "@style/StartScreenTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RemindPasswordSmsActivity : BaseApplicationMvxActivity<RemindPasswordSmsViewModel, string>
    {
        public override int LayoutId => Resource.Layout.activity_remind_password_sms;

        /// <summary>
        /// Cheeseknife fills these fields from the view ids, and this class never reads them.
        /// </summary>
        [InjectView(Resource.Id.textInputPhoneNumber)]
        private TextInputEditText _phoneTextInputEditText;

        [InjectView(Resource.Id.remainingCountTextView)]
        private TextView _remainingCountTextView;
    }
}
