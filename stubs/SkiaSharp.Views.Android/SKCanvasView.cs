// Stand-in for SkiaSharp.Views.Android's SKCanvasView and SKPaintSurfaceEventArgs, over the real
// SkiaSharp: the view keeps a raster SKSurface of its size, and Invalidate paints it at once
// through PaintSurface, so the drawing code draws real pixels and the host can take a snapshot.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace SkiaSharp.Views.Android
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }

        public SKImageInfo Info { get; }
    }

    public class SKCanvasView : View
    {
        private SKSurface _surface;
        private SKImageInfo _info;
        private bool _painting;

        public SKCanvasView(Context context)
            : base(context)
        {
        }

        public SKCanvasView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>The size in pixels of the canvas that the view paints.</summary>
        public SKSize CanvasSize
        {
            get
            {
                EnsureSize();
                return new SKSize(Width, Height);
            }
        }

        /// <summary>Paints the surface again, now: the handlers of PaintSurface draw into it.</summary>
        public override void Invalidate()
        {
            base.Invalidate();
            if (_painting)
            {
                return;
            }
            EnsureSize();
            var info = new SKImageInfo(Width, Height, SKImageInfo.PlatformColorType, SKAlphaType.Premul);
            if (_surface == null || _info.Width != info.Width || _info.Height != info.Height)
            {
                _surface?.Dispose();
                _surface = SKSurface.Create(info);
                _info = info;
            }
            _painting = true;
            try
            {
                // Each paint starts with no transform or clip, as on a fresh canvas.
                using (new SKAutoCanvasRestore(_surface.Canvas, true))
                {
                    PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(_surface, _info));
                }
                _surface.Canvas.Flush();
            }
            finally
            {
                _painting = false;
            }
        }

        /// <summary>What the view shows now, or null before its first paint.</summary>
        public SKImage Snapshot() => _surface?.Snapshot();

        /// <summary>A view that no layout has sized fills the screen, as match_parent would.</summary>
        private void EnsureSize()
        {
            if (Width <= 0 || Height <= 0)
            {
                var metrics = Resources.DisplayMetrics;
                Layout(0, 0, metrics.WidthPixels, metrics.HeightPixels);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _surface?.Dispose();
                _surface = null;
            }
            base.Dispose(disposing);
        }
    }
}
