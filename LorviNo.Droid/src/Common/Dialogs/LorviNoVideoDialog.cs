/*
 * Android dialog that raises BackPressed when the back key is handled, letting owners react, for
 * example by stopping playback, before normal back handling.
 */
using System;
using Android.Content;
using Android.Runtime;

namespace LorviNo.Droid.Common.Dialogs
{
    public class LorviNoVideoDialog : Android.App.Dialog
    {
        public event EventHandler BackPressed;

        protected LorviNoVideoDialog(Context context, bool cancelable, EventHandler cancelHandler) : base(context, cancelable, cancelHandler)
        {
        }

        /// <summary>
        /// The handle constructor lets Xamarin wrap an existing Java instance.
        /// </summary>
        protected LorviNoVideoDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public LorviNoVideoDialog(Context context) : base(context)
        {
        }

        protected LorviNoVideoDialog(Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener) : base(context, cancelable, cancelListener)
        {
        }

        public LorviNoVideoDialog(Context context, int themeResId) : base(context, themeResId)
        {
        }

        public override void OnBackPressed()
        {
            // Subscribers run before the base back handling, which cancels a cancelable dialog, so
            // they see it while it is still open.
            BackPressed?.Invoke(this, EventArgs.Empty);

            base.OnBackPressed();
        }
    }
}
