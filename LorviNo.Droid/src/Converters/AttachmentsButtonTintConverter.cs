/*
 * Tints the attachments button white when the flag is false and the main green when it is true.
 * The green is read from resources once an activity is available.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;

namespace LorviNo.Droid.Converters
{
    public class AttachmentsButtonTintConverter : MvxAndroidValueConverter<bool, Color>
    {
        /// <summary>
        /// Stays 0 until ActivityInitialized runs, so a true value converted before then yields a
        /// fully transparent color.
        /// </summary>
        private int _mainGreen;
        
        protected override Color Convert (bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
                return Color.White;
            
            return new Color(_mainGreen);            
        }

        protected override void ActivityInitialized(Activity activity)
        {
            _mainGreen = ContextCompat.GetColor(activity, Resource.Color.mainGreen);
        }
    }
}
