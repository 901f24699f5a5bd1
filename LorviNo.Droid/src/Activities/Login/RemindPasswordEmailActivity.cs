/*
 * Screen for requesting a password reset by e-mail. The injected e-mail field is wrapped in a
 * keyboard-hiding Done listener, and MvvmCross binds that listener's DoneAction to the view
 * model's reset command, so pressing Done on the keyboard runs the command.
 */
using Android.App;
using Android.OS;
using MvvmCross.Binding.BindingContext;
using Com.Lilarcor.Cheeseknife;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Common.Extensions;
using Google.Android.Material.TextField;

namespace LorviNo.Droid.Activities.Login
{
    [Activity(Label = "Przypomnij hasło za pomocą maila", Theme = "@style/StartScreenTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize)]
    public class RemindPasswordEmailActivity : BaseApplicationMvxActivity<RemindPasswordEmailViewModel, string>
    {
        public override int LayoutId => Resource.Layout.activity_remind_password_email;

        [InjectView(Resource.Id.editTextEmail)]
        private TextInputEditText _editText;

        /// <summary>
        /// Kept as a field because it is the binding target.
        /// </summary>
        private DoneActionListener _listener;

        protected override void OnCreateView(Bundle bundle)
        {
            // Runs first so that _editText is already injected when the listener wraps it.
            base.OnCreateView(bundle);
            // This listener also hides the keyboard when Done is pressed, unlike the plain
            // DoneActionListener on the other screens.
            _listener = new DoneActionAndHideKeyboardListener(_editText);

            var set = this.CreateBindingSet<RemindPasswordEmailActivity, RemindPasswordEmailViewModel>();
            // Done sends the reset-password e-mail request directly.
            set.Bind(_listener).For(v => v.DoneAction).To(vm => vm.RequestResetPasswordEmailCommand);
            // Bind only records the bindings; none of them take effect until Apply is called.
            set.Apply();
        }
    }
}
