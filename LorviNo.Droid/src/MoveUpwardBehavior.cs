/*
 * CoordinatorLayout behavior that lifts its child view above a Snackbar. The child is made
 * dependent on any SnackbarLayout sibling. On each change it is shifted up by the part of the
 * snackbar that is on screen. When the snackbar is removed, the child animates back to zero
 * translation.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Core.View;
using static Google.Android.Material.Snackbar.Snackbar;

namespace LorviNo.Droid
{
    /// <summary>
    /// The Java name lets layout XML refer to this class as a layout behavior.
    /// </summary>
    [Register("LorviNo.Droid.MoveUpwardBehavior")]
    public class MoveUpwardBehavior : CoordinatorLayout.Behavior
    {
        protected MoveUpwardBehavior(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Constructor the framework calls when the behavior is declared in layout XML.
        /// </summary>
        public MoveUpwardBehavior(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override bool LayoutDependsOn(CoordinatorLayout parent, Java.Lang.Object child, View dependency)
        {
            return dependency is SnackbarLayout;
        }

        public override bool OnDependentViewChanged(CoordinatorLayout parent, Java.Lang.Object child, View dependency)
        {
            // Snackbar height 120 and translation 0 give min(0, -120) = -120, lifting the child
            // fully. While the snackbar slides in at translation 120, the result is min(0, 0) = 0,
            // so the child never moves down.
            float translationY = Math.Min(0, ViewCompat.GetTranslationY(dependency) - dependency.Height);
            ViewCompat.SetTranslationY((View)child, translationY);
            return true;
        }

        public override void OnDependentViewRemoved(CoordinatorLayout parent, Java.Lang.Object child, View dependency)
        {
            ViewCompat.Animate((View)child).TranslationY(0).Start();
        }
    }
}
