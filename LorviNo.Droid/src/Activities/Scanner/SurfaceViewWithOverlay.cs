using Android.Content;
using Android.Graphics;
using Android.Views;
using Com.Abbyy.Mobile.Rtr;

namespace LorviNo.Droid.Activities.Scanner
{
    /// <summary>
    /// The camera preview of the recognition screen with its overlay: the area of interest in
    /// preview pixels, the scale from preview to view, the text lines last recognised with their
    /// stability, and whether the area is filled once a stable result is reached.
    /// </summary>
    public class SurfaceViewWithOverlay : SurfaceView
    {
        private Rect _areaOfInterest = new Rect();
        private float _scaleX = 1f;
        private float _scaleY = 1f;
        private TextCaptureServiceTextLine[] _lines;
        private StabilityStatus _stability;
        private bool _fillBackground;

        public SurfaceViewWithOverlay(Context context) : base(context)
        {
        }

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

        public void SetAreaOfInterest(Rect areaOfInterest)
        {
            _areaOfInterest = new Rect(areaOfInterest);
            Invalidate();
        }

        public Rect GetAreaOfInterest() => _areaOfInterest;

        /// <summary>
        /// The lines to outline and how stable the recognition of them is; null clears them.
        /// </summary>
        public void SetLines(TextCaptureServiceTextLine[] lines, StabilityStatus stability)
        {
            _lines = lines;
            _stability = stability;
            Invalidate();
        }

        public void SetFillBackground(bool fillBackground)
        {
            _fillBackground = fillBackground;
            Invalidate();
        }
    }
}
