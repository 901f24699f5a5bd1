/*
 * Adapts an Action to View.IOnClickListener, so a lambda can be set wherever Android expects a
 * Java click listener object. A null action makes clicks do nothing.
 */
using System;
using Android.Views;

namespace LorviNo.Droid.Common.Extensions.ActionWrappers
{
    class ViewClickActionWrapper : Java.Lang.Object, View.IOnClickListener
    {
        readonly Action _action;

        public ViewClickActionWrapper(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public ViewClickActionWrapper(Action action)
        {
            _action = action;
        }

        public void OnClick(View v)
        {
            _action?.Invoke();
        }
    }
}
