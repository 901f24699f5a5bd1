/*
 * Extension methods on activities that hide the soft keyboard, watch keyboard visibility through a
 * layout listener on the content view, and show an information dialog or an ok/cancel question
 * dialog. Each method returns the activity it was given, so calls can be chained.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using AndroidX.AppCompat.App;
using LorviNo.Core.Resources;
using LorviNo.Droid.Common.Extensions.ActionWrappers;
using LorviNo.Droid.Common.Views;

namespace LorviNo.Droid.Common.Extensions
{
    public static class ActivityExtensions
    {
        public static Activity HideKeyboard(this Activity activity)
        {
            // Hiding the input method needs the window token of the focused view. With no activity
            // or no focused view the token is null and nothing happens.
            var token = activity?.CurrentFocus?.WindowToken;
            if (token != null)
            {
                activity.GetSystemService(Context.InputMethodService).JavaCast<InputMethodManager>().HideSoftInputFromWindow(token, 0);
                // Focus is cleared only after the keyboard has been hidden, so no focused view is
                // left behind.
                activity.CurrentFocus.ClearFocus();
            }
            return activity;
        }

        public static Activity SetKeyboardVisibilityListener(this Activity activity, System.Action onKeyboardShown, System.Action onKeyboardHidden)
        {
            // The listener is added to the global layout observer of Android's content frame, so
            // it runs after every layout pass of the activity's view tree.
            const int androidId = global::Android.Resource.Id.Content;

            var content = activity.FindViewById(androidId);
            content.ViewTreeObserver.AddOnGlobalLayoutListener(
                new KeyboardVisibilityGlobalLayoutListener(content, onKeyboardShown, onKeyboardHidden));
            return activity;
        }

        public static AppCompatActivity ShowMessageDialog(this AppCompatActivity activity, string title, string content, System.Action onMessageClosed = null)
        {
            // With no callback, an empty action is used, so the dismiss wrapper always gets a
            // non-null action.
            System.Action messageClosed = onMessageClosed ?? (() => { });

            // The ok button has no action of its own. Closing the dialog by that button, the back
            // key or an outside tap all dismiss it, and the dismiss listener then runs the
            // callback.
            new global::Android.App.AlertDialog.Builder(activity)
                .SetIcon(Resource.Drawable.ic_media_play)
                .SetTitle(title)
                .SetMessage(content)
                .SetPositiveButton("ok", (e, a) =>
                {
                })
                .SetOnDismissListener(new DismissActionListenerForDialogWrapper(messageClosed))
                .Show();

            return activity;
        }

        public static AppCompatActivity ShowQuestionDialog(this AppCompatActivity activity, string title, string content,
            System.Action onOk, System.Action onCancel)
        {
            // Each button runs only its own callback. Closing the dialog without a button, for
            // example with the back key, runs neither, because no cancel or dismiss listener is
            // set.
            new global::Android.App.AlertDialog.Builder(activity)
                .SetIcon(Resource.Drawable.ic_media_play)
                .SetTitle(title)
                .SetMessage(content)
                .SetPositiveButton(UserInterface.Dialog_Ok, (e, a) => { onOk?.Invoke(); })
                .SetNegativeButton(UserInterface.Dialog_Cancel, (e, a) =>
                {
                    onCancel?.Invoke();
                }).Show();
            return activity;
        }
    }
}
