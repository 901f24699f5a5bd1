/*
 * Text watcher that adds the fixed characters of a mask as the user types, where '#' marks a place
 * for user input. CultureVariantPriceMaskWatcher uses the price mask from the user interface
 * resources.
 */
using System;
using Android.Runtime;
using Android.Text;
using Java.Lang;
using LorviNo.Core.Resources;
using LorviNo.Droid.Common.Extensions;
namespace LorviNo.Droid.Common.Views.Listeners
{
    public class MaskWatcher : Java.Lang.Object, ITextWatcher, INoCopySpan
    {
        private bool _isRunning;
        private bool _isDeleting;
        private readonly string _mask;
        public MaskWatcher(string mask)
        {
            if (string.IsNullOrEmpty(mask))
            {
                throw new ArgumentException("Mask can not be null or empty");
            }
            _mask = mask;
        }
        public void AfterTextChanged(IEditable s)
        {

            // _isRunning keeps the watcher's own edits from running it again. Edits that remove
            // text are left alone, so the user can delete separators.
            if (_isRunning || _isDeleting)
            {
                return;
            }

            _isRunning = true;

            var tmp = _mask.ToCharArray();
            if (s.Length() < _mask.Length)
            {
                // With mask "##/##", typing two digits makes the length 2; mask[2] is '/', so '/'
                // is appended at once.
                if (tmp[s.Length()] != '#')
                {
                    s.Append(tmp[s.Length()]);
                }
                else if (s.Length() > 0 && tmp[s.Length() - 1] != '#')
                {
                    // If the text becomes "123" without the separator, mask[3] is '#' and mask[2]
                    // is '/', so '/' is inserted before the last character, giving "12/3".
                    s.Insert(s.Length() - 1, _mask, s.Length() - 1, s.Length());
                }
            }


            _isRunning = false;
        }
        public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
            // An edit that replaces more characters than it adds counts as a deletion.
            _isDeleting = (count > after);
        }
        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
        }
    }
    public class CultureVariantPriceMaskWatcher : MaskWatcher
    {
        public CultureVariantPriceMaskWatcher()
                        : base(UserInterface.Price_Mask)
        {

        }
    }
}
