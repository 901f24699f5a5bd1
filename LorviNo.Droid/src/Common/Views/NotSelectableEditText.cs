using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace LorviNo.Droid.Common.Views
{
    /// <summary>
    /// An edit text whose content cannot be selected, so it offers no copy or paste on a long
    /// press.
    /// </summary>
    [Register("lorvino.droid.common.views.NotSelectableEditText")]
    public class NotSelectableEditText : EditText
    {
        public NotSelectableEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public NotSelectableEditText(Context context) : base(context)
        {
            Initialize();
        }

        public NotSelectableEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public NotSelectableEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        private void Initialize()
        {
            LongClickable = false;
        }
    }
}
