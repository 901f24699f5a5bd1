/*
 * Shows or hides the activity's soft keyboard on request, through the system's input method
 * manager fetched on each message.
 */
using Android.App;
using Android.Content;
using Android.Views.InputMethods;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Observers.Base;

namespace LorviNo.Droid.Messenging.Observers.Main
{
    /// <summary>
    /// Opens or closes the soft keyboard of the screen on request.
    /// </summary>
    public class ChangeSoftInputStateObserver : MvxMessageObserver<ChangeSoftInputStateMessage>
    {
        private readonly Activity _activity;

        public ChangeSoftInputStateObserver(Activity activity) : base(false)
        {
            _activity = activity;
        }

        protected override void OnMessageArrived(ChangeSoftInputStateMessage messageToHandle)
        {
            var inputMethodManager = _activity.GetSystemService(Context.InputMethodService) as InputMethodManager;
            // If the service cannot be had as an input method manager, the request is dropped
            // without touching the keyboard.
            if (inputMethodManager == null)
            {
                return;
            }

            if (messageToHandle.IsVisible)
            {
                // The keyboard is shown for whichever view has the focus at this moment. Implicit
                // marks the request as not coming directly from the user.
                inputMethodManager.ShowSoftInput(_activity.CurrentFocus, ShowFlags.Implicit);
            }
            else
            {
                // Hiding goes through the decor view's window token, so it does not depend on any
                // view holding the focus.
                inputMethodManager.HideSoftInputFromWindow(_activity.Window.DecorView.WindowToken, HideSoftInputFlags.None);
            }
        }
    }
}
