using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace LorviNo.Droid.Common.Views
{
    /// <summary>
    /// The view laid over the camera preview: it keeps the area of interest in preview pixels and
    /// the scale from preview to view.
    /// </summary>
    [Register("lorvino.droid.common.views.OverlayView")]
    public class OverlayView : View
    {
        private Rect _areaOfInterest = new Rect();
        private float _scaleX = 1f;
        private float _scaleY = 1f;

        public OverlayView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public OverlayView(Context context) : base(context)
        {
        }

        public OverlayView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The scale between the view's width and the preview's width.
        /// </summary>
        public void SetScaleX(int viewWidth, int previewWidth)
        {
            _scaleX = previewWidth > 0 ? (float)viewWidth / previewWidth : 1f;
            Invalidate();
        }

        public void SetScaleY(int viewHeight, int previewHeight)
        {
            _scaleY = previewHeight > 0 ? (float)viewHeight / previewHeight : 1f;
            Invalidate();
        }

        /// <summary>
        /// The area of interest in preview pixels.
        /// </summary>
        public void SetAreaOfInterest(Rect areaOfInterest)
        {
            _areaOfInterest = new Rect(areaOfInterest);
            Invalidate();
        }
    }
}
