/*
 * Frame layout that paints an optional bitmap at its top-left corner, at the bitmap's own pixel
 * size, on each draw pass. Every constructor turns drawing on, because a layout otherwise skips
 * its own OnDraw. The bitmap is drawn over the background but under the child views.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace LorviNo.Droid.Common.Views
{
    public class BackgroundedFrameLayout : FrameLayout
    {
        #region Properties

        public Bitmap BackgroundBitmap { get; set; }

        #endregion

        #region Ctors

        public BackgroundedFrameLayout(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            SetWillNotDraw(false);
        }

        public BackgroundedFrameLayout(Context context) : this(context, null)
        {
            SetWillNotDraw(false);
        }

        public BackgroundedFrameLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
            SetWillNotDraw(false);
        }

        public BackgroundedFrameLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs,
            defStyle)
        {
            SetWillNotDraw(false);
        }

        #endregion

        #region Methods

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Assigning BackgroundBitmap does not redraw the view by itself, so the new bitmap
            // appears on the next draw pass. A null bitmap leaves only what the base class drew.
            if (BackgroundBitmap != null)
            {
                canvas.DrawBitmap(BackgroundBitmap, 0, 0, null);
            }
        }

        #endregion
    }
}
