/*
 * Edits a phone number. A text watcher updates a remaining-character counter as the user types and
 * calls SavePhoneNumber through its callback. SavePhoneNumber hides the keyboard and then executes
 * the view model's save command. The window is set to resize when the keyboard appears.
 */
using Android.Content;
using Android.Views.InputMethods;
using Google.Android.Material.TextField;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Droid.Common.Views;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Settings
{
    [MvxFadeInOutFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: true)]
    public class ChangePhoneNumberFragment : BaseMvxFragment<ChangePhoneNumberViewModel, string>
    {
        [Com.Lilarcor.Cheeseknife.InjectView(Resource.Id.phoneTextInputEditText)] private TextInputEditText _phoneTextInputEditText;
        [Com.Lilarcor.Cheeseknife.InjectView(Resource.Id.remainingCountTextView)] private Android.Widget.TextView _remainingCountTextView;

        protected override int LayoutId => Resource.Layout.fragment_edit_user_information_phone_number;

        /// <summary>
        /// Hides the soft keyboard using the field's window token, then executes
        /// SaveNewPhoneNumberCommand with this fragment as the parameter.
        /// </summary>
        public void SavePhoneNumber(TextInputEditText et)
        {
            InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(et.WindowToken, 0);
            ViewModel.SaveNewPhoneNumberCommand.Execute(this);
        }

        protected override void OnCreateViewInflated(Android.Views.View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            Activity.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustResize);

            // The watcher receives the counter view, the view model's Length, the value 3 and a
            // callback that saves the number. Because it reads ViewModel.Length, the view model
            // must already be set here.
            _phoneTextInputEditText.AddTextChangedListener(
                new LimitTextWatcher(
                    _remainingCountTextView,
                    ViewModel.Length,
                    3,
                    () =>
                    {
                        SavePhoneNumber(_phoneTextInputEditText);
                    }));
            // Sets the counter's starting text before any typing, for example "0 / 10" when Length
            // is 10.
            _remainingCountTextView.Text = $"0 / {ViewModel.Length}";
        }
    }
}
