/*
 * Converts image data between streams, Base64 strings and Splat bitmaps.
 */
using Splat;
using System;
using System.IO;
using System.Threading.Tasks;
using LorviNo.Core.Services;

namespace LorviNo.Core.Utils
{
	public class ImageUtils
    {
        public static string StreamToBase64(Stream stream)
        {
            static string ToBaseString(MemoryStream memoryStream)
            {
                return Convert.ToBase64String(memoryStream.ToArray());
            }

            // ToArray takes the whole buffer regardless of Position, while other streams are
            // copied from their current position to the end.
            if (stream is MemoryStream ms)
            {
                return ToBaseString(ms);
            }

            using var mems = new MemoryStream();
            stream.CopyTo(mems);
            return ToBaseString(mems);
        }

        public static async Task<IBitmap> StreamToIBitmap(Stream stream) =>
            await BitmapLoader.Current.Load(stream, null, null);


        public static async Task<IBitmap> Base64ToIBitmap(string base64)
        {
            byte[] bytes;
            try
            {
                // Malformed or null input throws here; the catch reports it to the exception guard
                // and returns a null bitmap.
                bytes = Convert.FromBase64String(base64);
            }
            catch (Exception e)
            {
                ServicesLocation.ExceptionGuard.OnException(e);
                return null;
            }
            
            var memoryStream = new MemoryStream(bytes);
            
            return await BitmapLoader.Current.Load(memoryStream, null, null);
        }
    }
}
