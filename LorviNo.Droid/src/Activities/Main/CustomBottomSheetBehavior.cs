/*
 * Bottom-sheet behavior that claims a touch event only when exactly two pointers are down. It
 * never calls the base interception, so one-finger and three-finger events are not intercepted by
 * the sheet.
 */
using Android.Views;
using AndroidX.CoordinatorLayout.Widget;
using Google.Android.Material.BottomSheet;
using Java.Lang;
using Object = Java.Lang.Object;

namespace LorviNo.Droid.Activities.Main
{
    public class CustomBottomSheetBehavior : BottomSheetBehavior
    {
        public override bool OnInterceptTouchEvent(CoordinatorLayout parent, Object child, MotionEvent e)
        {
            if (e.PointerCount == 2)
            {
                return true;
            }

            return false;
        }
    }
}
