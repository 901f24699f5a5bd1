/*
 * A button that, once SetClickAnimation(true) is called, scales itself to 95% on touch down and
 * back to full size on up or cancel, each over 100 ms. Every constructor except the JNI one
 * attaches the touch handler in Initialize. The flag is read on each touch, so it can be switched
 * at any time.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.AppCompat.Widget;

namespace LorviNo.Droid.Common.Views
{
    /// <summary>
    /// The rounded button inside the app's button layouts; with the click animation on, a tap
    /// presses it down briefly.
    /// </summary>
    [Register("lorvino.droid.common.views.CorneredButton")]
    public class CorneredButton : AppCompatButton
    {
        private bool _clickAnimation;

        /// <summary>
        /// Used when the runtime wraps an existing Java object. It attaches no touch handler, so
        /// such an instance never animates.
        /// </summary>
        public CorneredButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CorneredButton(Context context) : base(context)
        {
            Initialize();
        }

        public CorneredButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public CorneredButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public void SetClickAnimation(bool enabled)
        {
            _clickAnimation = enabled;
        }

        private void Initialize()
        {
            Touch += (sender, args) =>
            {
                // Handled stays false so the base button still processes the touch and raises its
                // click.
                args.Handled = false;
                if (!_clickAnimation)
                {
                    return;
                }

                switch (args.Event.Action)
                {
                    case MotionEventActions.Down:
                        Animate().ScaleX(0.95f).ScaleY(0.95f).SetDuration(100).Start();
                        break;
                    case MotionEventActions.Up:
                    case MotionEventActions.Cancel:
                        Animate().ScaleX(1f).ScaleY(1f).SetDuration(100).Start();
                        break;
                }
            };
        }
    }
}
