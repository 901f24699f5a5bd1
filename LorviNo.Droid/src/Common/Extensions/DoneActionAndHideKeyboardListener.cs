/*
 * Extends DoneActionListener so the Done key also closes the soft keyboard.
 */
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Google.Android.Material.TextField;

namespace LorviNo.Droid.Common.Extensions
{
	public class DoneActionAndHideKeyboardListener : DoneActionListener
	{
		public DoneActionAndHideKeyboardListener(TextInputEditText v) : base(v)
		{
		}

        public override bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
			if (actionId == ImeAction.Done)
			{
				// Looks up the input method service from the view's own context and hides the
				// keyboard for that view's window. The base listener then handles the action and
				// decides the return value.
				InputMethodManager imm = (InputMethodManager) v.Context.GetSystemService(Android.Content.Context.InputMethodService);
				imm.HideSoftInputFromWindow(v.WindowToken, HideSoftInputFlags.None);
			}
			return base.OnEditorAction(v, actionId, e);
        }
    }
}
