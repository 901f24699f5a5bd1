/*
 * An EditText whose non-JNI constructors set its input type in Initialize. The JNI constructor,
 * used when the runtime wraps an existing Java object, leaves the input type as it is.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Widget;

namespace LorviNo.Droid.Common.Views
{
    /// <summary>
    /// A multi-line text answer field that starts its sentences with capitals; its screens set
    /// the keyboard's action key.
    /// </summary>
    [Register("lorvino.droid.common.views.LorviNoMultilineEditText")]
    public class LorviNoMultilineEditText : EditText
    {
        public LorviNoMultilineEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public LorviNoMultilineEditText(Context context) : base(context)
        {
            Initialize();
        }

        public LorviNoMultilineEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public LorviNoMultilineEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        private void Initialize()
        {
            // This runs after the base constructor, so it replaces any input type given in the
            // layout attributes.
            InputType = InputTypes.ClassText | InputTypes.TextFlagMultiLine | InputTypes.TextFlagCapSentences;
        }
    }
}
