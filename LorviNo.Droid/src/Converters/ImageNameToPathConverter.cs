/*
 * Builds a full path to an image in the app's private files directory from a bare file name.
 */
using System;
using System.Globalization;
using System.IO;
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters
{
    public class ImageNameToPathConverter : MvxAndroidValueConverter<string, string>
    {
        private string _path;

        protected override string Convert (string value, Type targetType, object parameter, CultureInfo culture)
        {
            // For "a.png" the result is the FilesDir path plus "/a.png"; _path stays null until an
            // activity has been seen, and Path.Combine throws on a null argument.
            return System.IO.Path.Combine(_path, value);
        }
        protected override void ActivityInitialized(Activity activity)
        {
            _path = activity.FilesDir.Path;
        }
    }
}
