/*
 * Image view that builds a blurred picture from one or more bitmaps and shows it as its image.
 * Each bitmap is shrunk to half size, blurred, scaled back up and blurred again with RenderScript,
 * then drawn onto one canvas of the requested size, with an optional overlay colour on top.
 * BitmapToBlur pairs a source bitmap with a flag saying whether it may be recycled once its scaled
 * copy exists.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Renderscripts;
using Android.Runtime;
using Android.Util;
using FFImageLoading.Cross;
using FFImageLoading.Views;
using FFImageLoading.Work;
using System.Collections.Generic;

namespace LorviNo.Droid.Common.Imaging
{
    [Register("lorvino.droid.common.views.BlurringImageView")]
    public class BlurringImageView : MvxCachedImageView
    {
        public BlurringImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            InitOverlay();
        }

        public BlurringImageView(Context context) : base(context)
        {
            InitOverlay();
        }

        public BlurringImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InitOverlay();
        }

        private void InitOverlay() { }

        public Color OverlayColor { get; set; }

        /// <summary>
        /// Null entries are skipped. Every bitmap is drawn at the top-left corner with an identity
        /// matrix, so later bitmaps cover earlier ones. The overlay colour is painted after each
        /// bitmap is drawn.
        /// </summary>
        public void CombineBitmapsForBlur(int width, int height, params BitmapToBlur[] bitmaps)
        {
            var bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
            var canvas = new Canvas(bitmap);

            foreach (var bitmapToBlur in bitmaps)
            {
                if (bitmapToBlur == null)
                {
                    continue;
                }

                var originalWidth = bitmapToBlur.Bitmap.Width;
                var originalHeight = bitmapToBlur.Bitmap.Height;
                // Blurring a half-size copy makes the fixed radius cover twice the distance once
                // the copy is scaled back up. For example, a 401x300 source is blurred at 200x150,
                // because of integer division.
                var scaledBitmap = Bitmap.CreateScaledBitmap(bitmapToBlur.Bitmap, width: originalWidth / 2, height: originalHeight / 2, filter: false);
                if (bitmapToBlur.Recycle)
                {
                    // The source is recycled only after the scaled copy exists. Pass false for a
                    // bitmap that is still in use elsewhere.
                    bitmapToBlur.Bitmap.Recycle();
                }

                var blurred = ToBlurred(scaledBitmap, Context, 25);
                var scaledBitmap2 = Bitmap.CreateScaledBitmap(blurred, width: originalWidth, height: originalHeight, filter: false);
                // The upscale uses no filtering, and the second blur at full size smooths the
                // pixel blocks it leaves.
                blurred = ToBlurred(scaledBitmap2, Context, 25);
                canvas.DrawBitmap(blurred, new Matrix(), null);
                blurred.Recycle();

                // A default Color has every channel at zero, and that value turns the overlay off.
                if (OverlayColor != default(Color))
                {
                    canvas.DrawColor(OverlayColor);
                }
            }

            SetImageBitmap(bitmap);
        }

        /// <summary>
        /// Copies the source into a new ARGB_8888 bitmap, blurs that copy in place with
        /// ScriptIntrinsicBlur, and returns it; the source bitmap is left as it is.
        /// ScriptIntrinsicBlur takes radii above 0 up to 25, so 25 is its strongest blur.
        /// </summary>
        private Bitmap ToBlurred(Bitmap source, Context context, float radius)
        {
            var bitmap = Bitmap.CreateBitmap(source.Width, source.Height, Bitmap.Config.Argb8888);
            using (var canvas = new Canvas(bitmap))
            {
                canvas.DrawBitmap(source, 0, 0, null);
                using (var rs = RenderScript.Create(context))
                {
                    using (var allocation = Allocation.CreateFromBitmap(rs, bitmap))
                    {
                        using (var script = ScriptIntrinsicBlur.Create(rs, allocation.Element))
                        {
                            script.SetInput(allocation);
                            script.SetRadius(radius);
                            script.ForEach(allocation);
                            allocation.CopyTo(bitmap);
                            rs.Destroy();

                            return bitmap;
                        }
                    }
                }
            }
        }
    }

    public class BitmapToBlur
    {
        public BitmapToBlur(Bitmap bitmap, bool recycle = true)
        {
            Bitmap = bitmap;
            Recycle = recycle;
        }

        public Bitmap Bitmap { get; }
        public bool Recycle { get; }
    }
}
