/*
 * Listener that registers itself on a text input field when it is constructed. It turns the
 * keyboard's Done, Go or Send action into a run of a command, with the field's text as the
 * parameter.
 */
using System;
using System.Windows.Input;
using Android.Views.InputMethods;
using Google.Android.Material.TextField;
using Java.Lang;
using static Android.Widget.TextView;

namespace LorviNo.Droid.Common.Extensions
{
    public class DoneActionListener : Java.Lang.Object, IOnEditorActionListener
    {
        public DoneActionListener(TextInputEditText v)
        {
            v.SetOnEditorActionListener(this);
        }

        public ICommand DoneAction { get; set; }

        public virtual bool OnEditorAction(global::Android.Widget.TextView v, ImeAction actionId, global::Android.Views.KeyEvent e)
        {
            // Returning true marks these actions as handled, so the default editor behaviour is
            // skipped. Any other action returns false and is left to the framework.
            if (actionId == ImeAction.Done || actionId == ImeAction.Go ||
                actionId == ImeAction.Send)
            {
                DoneAction?.Execute(v.Text);
                return true;
            }
            return false;
        }
    }
}
