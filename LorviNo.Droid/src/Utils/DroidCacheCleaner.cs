/*
 * Deletes the files directly inside a named subfolder of the app's cache directory. Does nothing
 * when that subfolder does not exist.
 */
using Android.Content;
using Java.IO;

namespace LorviNo.Droid.Utils
{
    public static class DroidCacheCleaner
    {
        public static void Clean(Context context, string dir)
        {
            File cache = context.CacheDir;
            File imagesFile = new File(cache, dir);

            if (!imagesFile.Exists())
            {
                return;
            }

            File[] files = imagesFile.ListFiles();

            // Only direct children are deleted. A nested folder that still has contents stays, and
            // the subfolder itself is kept.
            foreach (File file in files)
            {
                file.Delete();
            }
        }
    }
}
