/*
 * Adapts a C# Action to Android's dialog dismiss listener, so a lambda can be passed where a Java
 * listener object is required. OnDismiss simply invokes the stored action.
 */
using System;
using Android.Content;

namespace LorviNo.Droid.Common.Extensions.ActionWrappers
{
    class DismissActionListenerForDialogWrapper : Java.Lang.Object, IDialogInterfaceOnDismissListener
    {
        readonly Action _onDismiss;

        public DismissActionListenerForDialogWrapper(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public DismissActionListenerForDialogWrapper(Action onDismiss)
        {
            _onDismiss = onDismiss;
        }

        public void OnDismiss(IDialogInterface dialog)
        {
            _onDismiss();
        }
    }
}
