using System;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;

namespace LorviNo.Droid.Common.Extensions.ActionWrappers
{
    /// <summary>
    /// On each layout pass of the watched view, compares the soft keyboard's state with the one
    /// seen last and runs the shown or hidden action when it changed.
    /// </summary>
    class KeyboardVisibilityGlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
    {
        readonly View _content;
        readonly Action _onKeyboardShown;
        readonly Action _onKeyboardHidden;
        bool _keyboardVisible;

        public KeyboardVisibilityGlobalLayoutListener(View content, Action onKeyboardShown, Action onKeyboardHidden)
        {
            _content = content;
            _onKeyboardShown = onKeyboardShown;
            _onKeyboardHidden = onKeyboardHidden;
        }

        public void OnGlobalLayout()
        {
            var inputMethodManager = _content?.Context?.GetSystemService(Context.InputMethodService) as InputMethodManager;
            var visible = inputMethodManager != null && inputMethodManager.IsAcceptingText;
            if (visible == _keyboardVisible)
            {
                return;
            }

            _keyboardVisible = visible;
            if (visible)
            {
                _onKeyboardShown?.Invoke();
            }
            else
            {
                _onKeyboardHidden?.Invoke();
            }
        }
    }
}
