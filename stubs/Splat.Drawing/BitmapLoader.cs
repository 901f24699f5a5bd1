// Stand-in for Splat.Drawing (IBitmap, IBitmapLoader, BitmapLoader): Splat's platform bitmaps are
// not served here, so images are decoded with SkiaSharp, scaled to the desired size when one is
// given.
using System;
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace Splat
{
    public interface IBitmap : IDisposable
    {
        float Width { get; }

        float Height { get; }
    }

    public interface IBitmapLoader
    {
        Task<IBitmap> Load(Stream sourceStream, float? desiredWidth, float? desiredHeight);
    }

    public static class BitmapLoader
    {
        public static IBitmapLoader Current { get; set; } = new SkiaBitmapLoader();
    }

    public sealed class SkiaBitmap : IBitmap
    {
        public SkiaBitmap(SKBitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public SKBitmap Bitmap { get; }

        public float Width => Bitmap.Width;

        public float Height => Bitmap.Height;

        public void Dispose()
        {
            Bitmap.Dispose();
        }
    }

    public class SkiaBitmapLoader : IBitmapLoader
    {
        /// <summary>
        /// Null when the stream holds no image Skia can decode. With one desired dimension the
        /// other follows the aspect ratio.
        /// </summary>
        public Task<IBitmap> Load(Stream sourceStream, float? desiredWidth, float? desiredHeight)
        {
            var bitmap = SKBitmap.Decode(sourceStream);
            if (bitmap == null)
            {
                return Task.FromResult<IBitmap>(null);
            }

            if (desiredWidth.HasValue || desiredHeight.HasValue)
            {
                var width = desiredWidth ?? bitmap.Width * desiredHeight.Value / bitmap.Height;
                var height = desiredHeight ?? bitmap.Height * desiredWidth.Value / bitmap.Width;
                var resized = bitmap.Resize(new SKImageInfo(Math.Max(1, (int)width), Math.Max(1, (int)height)), SKFilterQuality.Medium);
                bitmap.Dispose();
                bitmap = resized;
            }

            return Task.FromResult<IBitmap>(new SkiaBitmap(bitmap));
        }
    }
}
