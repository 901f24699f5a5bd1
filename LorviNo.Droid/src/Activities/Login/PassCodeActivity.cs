/*
 * Pass-code entry screen without a toolbar. On creation it opens the soft keyboard and prepares a
 * transparent loading overlay with an indeterminate progress bar and a code-check message. Its own
 * observers, which come before the base class observers, hide and restore the keyboard and swap in
 * that overlay in response to long-operation messages.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using System.Collections.Generic;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Extensions;
using LorviNo.Droid.Messenging.Observers;

namespace LorviNo.Droid.Activities.Login
{
    [Activity(Label = "Zarejestruj się - kod potwierdzający",
        Theme = "@style/StartScreenTheme",
        WindowSoftInputMode = SoftInput.AdjustResize,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class PassCodeActivity : BaseApplicationMvxActivity<PassCodeViewModel, string>
    {
        InputMethodManager _inputManager;
        public override int LayoutId => Resource.Layout.activity_pass_code;
        public override int LayoutRootId => Resource.Id.LoginLayout;
        public override bool ToolbarVisible => false;

        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);

            _inputManager = (InputMethodManager)GetSystemService(InputMethodService);
            // Flags 0 asks for a plain show; CurrentFocus is whichever view holds focus after the
            // layout is inflated.
            _inputManager.ShowSoftInput(CurrentFocus, 0);

            LoadingProgressBar.SetupIndeterminate();
            LoadingTextView.Text = UserInterface.Confirm_Code_Check;
            // Alpha 0 keeps the overlay laid out but invisible until an observer reveals it.
            LoadingLayout.Alpha = 0f;
        }

        protected override IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            // The first action hides the keyboard using the overlay's window token; the second
            // shows it again for the focused view.
            yield return new ExecuteCodeOnLongOperationMessageObserver(() =>
            {
                _inputManager.HideSoftInputFromWindow(LoadingLayout.WindowToken, HideSoftInputFlags.None);
            }, () =>
            {
                _inputManager.ShowSoftInput(CurrentFocus, 0);
            });

            // The lambda defers reading LoadingLayout until the observer needs it.
            yield return new ReplaceViewOnLongOperationMessageObserver(() => LoadingLayout);
            // Base observers follow these two, in their own order.
            foreach (var observer in base.GetMessageObservers())
            {
                yield return observer;
            }
        }
    }
}
