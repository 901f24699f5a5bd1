/*
 * Every non-JNI constructor sets a decimal numeric input type and subscribes to TextChanged, which
 * raises PropertyChanged for Number on each edit, whether typed or set in code. The setter of
 * Number writes Text only when the value differs, so a binding that pushes back the value it just
 * read causes no further change.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Widget;

namespace LorviNo.Droid.Common.Views
{
    /// <summary>
    /// A numeric edit text that exposes its text as Number and reports each change of it, for the
    /// two-way "Number" binding.
    /// </summary>
    [Register("lorvino.droid.common.views.NumberEditText")]
    public class NumberEditText : EditText, INotifyPropertyChanged
    {
        public NumberEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public NumberEditText(Context context) : base(context)
        {
            Initialize();
        }

        public NumberEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public NumberEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Number
        {
            get => Text;
            set
            {
                if (Text != value)
                {
                    Text = value;
                }
            }
        }

        private void Initialize()
        {
            InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
            // The handler is attached once per instance. The JNI constructor attaches none, so
            // such an instance never raises PropertyChanged.
            TextChanged += (sender, args) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Number)));
        }
    }
}
