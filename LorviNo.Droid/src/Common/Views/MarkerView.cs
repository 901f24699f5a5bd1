using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace LorviNo.Droid.Common.Views
{
    /// <summary>
    /// Base of the map marker views, which are drawn into marker icons: the text they show and the
    /// colour of their state.
    /// </summary>
    public abstract class MarkerView : FrameLayout
    {
        protected MarkerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected MarkerView(Context context) : base(context)
        {
        }

        protected MarkerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected MarkerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public abstract string Text { get; set; }

        public abstract Color MarkerColor { get; set; }
    }
}
