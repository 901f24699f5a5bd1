// Stand-in for SkiaSharp.Views.Android's AndroidExtensions: conversions between SkiaSharp's
// images and bitmaps and Android's bitmaps, pixel for pixel (ARGB, not premultiplied).
using System;
using System.IO;
using System.Runtime.InteropServices;
using Android.Graphics;

namespace SkiaSharp.Views.Android
{
    public static class AndroidExtensions
    {
        /// <summary>The bitmap is decoded from the image's PNG, so that writing it out gives that PNG.</summary>
        public static Bitmap ToBitmap(this SKImage skiaImage)
        {
            var width = skiaImage.Width;
            var height = skiaImage.Height;
            var pixels = new int[width * height];
            var info = new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Unpremul);
            var handle = GCHandle.Alloc(pixels, GCHandleType.Pinned);
            try
            {
                // BGRA bytes read as little-endian ints are Android's ARGB colours.
                skiaImage.ReadPixels(info, handle.AddrOfPinnedObject(), info.RowBytes, 0, 0);
            }
            finally
            {
                handle.Free();
            }
            Bitmap bitmap = null;
            using (var png = skiaImage.Encode(SKEncodedImageFormat.Png, 100))
            {
                if (png != null)
                {
                    var bytes = png.ToArray();
                    bitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
                }
            }
            bitmap = bitmap ?? Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
            bitmap.SetPixels(pixels, 0, width, 0, 0, width, height);
            return bitmap;
        }

        public static Bitmap ToBitmap(this SKBitmap skiaBitmap)
        {
            using (var image = SKImage.FromBitmap(skiaBitmap))
            {
                return image.ToBitmap();
            }
        }

        /// <summary>An encoded image is decoded; otherwise the pixels are copied.</summary>
        public static SKBitmap ToSKBitmap(this Bitmap bitmap)
        {
            byte[] bytes;
            using (var stream = new MemoryStream())
            {
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                bytes = stream.ToArray();
            }
            using (var data = SKData.CreateCopy(bytes))
            using (var codec = SKCodec.Create(data))
            {
                if (codec != null)
                {
                    return SKBitmap.Decode(codec);
                }
            }
            var width = bitmap.Width;
            var height = bitmap.Height;
            var pixels = new int[width * height];
            // Without an encoded image, Compress writes the width, the height and then the pixels.
            if (bytes.Length == 8 + pixels.Length * 4)
            {
                Buffer.BlockCopy(bytes, 8, pixels, 0, pixels.Length * 4);
            }
            else
            {
                bitmap.GetPixels(pixels, 0, width, 0, 0, width, height);
            }
            var skiaBitmap = new SKBitmap(new SKImageInfo(width, height, SKImageInfo.PlatformColorType, SKAlphaType.Premul));
            var source = new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Unpremul);
            var handle = GCHandle.Alloc(pixels, GCHandleType.Pinned);
            try
            {
                using (var pixmap = new SKPixmap(source, handle.AddrOfPinnedObject(), source.RowBytes))
                {
                    pixmap.ReadPixels(skiaBitmap.Info, skiaBitmap.GetPixels(), skiaBitmap.RowBytes);
                }
            }
            finally
            {
                handle.Free();
            }
            return skiaBitmap;
        }
    }
}
