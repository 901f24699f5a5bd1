/*
 * Gesture listener that raises DoubleTapped on each double tap, then returns the base result,
 * which reports the double tap as not consumed.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LorviNo.Droid.Common.Views.Listeners
{
    public class GestureListener : GestureDetector.SimpleOnGestureListener
    {
		public event EventHandler DoubleTapped;

        public override bool OnDoubleTap(MotionEvent e)
        {
			DoubleTapped?.Invoke(this, EventArgs.Empty);
			return base.OnDoubleTap(e);
        }
    }
}
