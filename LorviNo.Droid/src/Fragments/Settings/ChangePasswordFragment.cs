/*
 * Shows the screen for changing the password in the main content frame. It sets the window to
 * resize when the keyboard opens, and it sends the field's done action to the view model's
 * DoneCommand.
 */
using Android.OS;
using Android.Views;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Droid.Common.Extensions;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Settings
{
    [MvxFadeInOutFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: true)]
    public class ChangePasswordFragment : BaseMvxFragment<ChangePasswordViewModel, string>
    {
        private DoneActionListener _listener;
        [Com.Lilarcor.Cheeseknife.InjectView(Resource.Id.textInput)] private TextInputEditText _textInput;
        protected override int LayoutId => Resource.Layout.fragment_edit_user_information_password;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // AdjustResize shrinks the window to the space above the soft keyboard. This is set on
            // the activity window, so it also holds for later screens unless they change it.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
        }

        protected override void OnCreateViewInflated(Android.Views.View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            // Built only after base inflation, because it needs the injected _textInput field.
            _listener = new DoneActionListener(_textInput);

            var set = this.CreateBindingSet<ChangePasswordFragment, ChangePasswordViewModel>();
            // The binding makes the listener's DoneAction run DoneCommand whenever input is
            // completed in the password field.
            set.Bind(_listener).For(v => v.DoneAction).To(vm => vm.DoneCommand);
            set.Apply();
        }

    }
}
