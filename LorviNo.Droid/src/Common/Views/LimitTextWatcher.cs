/*
 * Groups typed characters with spaces, shows how many non-space characters there are against a
 * limit in a separate TextView, and runs an optional callback when that count equals the limit.
 * All the work is in AfterTextChanged; the other two watcher callbacks are empty.
 */
using System;
using Android.Text;
using Android.Widget;
using Java.Lang;

namespace LorviNo.Droid.Common.Views
{
    public class LimitTextWatcher : Java.Lang.Object, ITextWatcher
    {
        private const char Space = ' ';

        private readonly TextView _remainingTextView;
        private readonly int _characterLimitCount;
        private readonly Action _actionToInvoke;
        /// <summary>
        /// Characters per group before a space is inserted; -1 turns grouping off.
        /// </summary>
        private readonly int _separatorAfterIndex;

        public LimitTextWatcher(TextView remainingTextView, int characterLimitCount = 9, int separatorAfterIndex = 3, Action actionToInvoke = null)
        {
            _separatorAfterIndex = separatorAfterIndex;
            _remainingTextView = remainingTextView;
            _characterLimitCount = characterLimitCount;
            _actionToInvoke = actionToInvoke;
        }

        public void AfterTextChanged(IEditable s)
        {
            var inputLength = s.Length();
            var inputLengthWithoutSpaces = s.ToString().Replace(" ", "").Length;

            // The default 3 gives groups of 4 positions: typing "1234" reaches length 4, so a
            // space goes before the last character, giving "123 4". Backspacing "123 4" to "123 "
            // also reaches length 4, and the space is dropped.
            if (_separatorAfterIndex != -1 && inputLength > 0 && inputLength % (_separatorAfterIndex + 1) == 0)
            {
                if (s.CharAt(inputLength - 1) != Space)
                {
                    // Editing s here fires AfterTextChanged again; "123 4" has length 5, so the
                    // nested call changes nothing.
                    s.Insert(s.Length() - 1, Space.ToString());
                }
                else
                {
                    s.Delete(inputLength - 1, inputLength);
                }
            }
            else if (inputLength > 0 && s.CharAt(inputLength - 1) == Space)
            {
                s.Delete(inputLength - 1, inputLength);
            }

            _remainingTextView.Text = string.Format("{0} / {1}", inputLengthWithoutSpaces, _characterLimitCount);

            if (inputLengthWithoutSpaces == _characterLimitCount)
            {
                _actionToInvoke?.Invoke();
            }
        }

        public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
        }
    }
}
