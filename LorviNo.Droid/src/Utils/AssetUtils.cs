/*
 * Reads a whole packaged asset into a string. The name is a path relative to the assets root, and
 * opening a missing asset throws.
 */
using Android.Content;
using System.IO;

namespace LorviNo.Droid.Utils
{
    public static class AssetUtils
    {
        public static string GetAssetJsonString(Context context, string jsonName)
        {
            string details;

            var am = context.Assets;

            using (StreamReader sr = new StreamReader(am.Open(jsonName)))
            {
                details = sr.ReadToEnd();
            }

            return details;
        }
    }
}
