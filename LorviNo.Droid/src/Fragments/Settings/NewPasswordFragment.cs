/*
 * Collects a repeated new password. The window is set to resize for the keyboard, and keyboard
 * actions from the repeat field run the view model's password change command.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Settings
{
    [MvxFadeInOutFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: true)]
    public class NewPasswordFragment : BaseMvxFragment<NewPasswordViewModel, string>
    {
        [Com.Lilarcor.Cheeseknife.InjectView (Resource.Id.change_password_edit_text_do_repeat)] private EditText _editText;
        protected override int LayoutId => Resource.Layout.fragment_new_password;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Resizes the window above the soft keyboard, so the repeat field stays visible while
            // typing.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
        }

        protected override void OnCreateViewInflated(Android.Views.View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            // Any of Next, Done, Go or Send runs HandlePasswordChangeCommand and marks the event
            // handled. Other actions stay unhandled and keep their default editor behaviour.
            _editText.EditorAction += (sender, e) =>
            {
                e.Handled = false;
                if (e.ActionId == Android.Views.InputMethods.ImeAction.Next ||
                    e.ActionId == Android.Views.InputMethods.ImeAction.Done ||
                    e.ActionId == Android.Views.InputMethods.ImeAction.Go ||
                    e.ActionId == Android.Views.InputMethods.ImeAction.Send)
                {
                    ViewModel.HandlePasswordChangeCommand.Execute();
                    e.Handled = true;
                }
            };
        }
    }
}
