/*
 * Maps a boolean to a background colour: false gives white, and true gives the mainGreenColor
 * resource. ActivityInitialized resolves that resource from the activity and caches it for later
 * conversions.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class BoolToEanBackgroundColorConverter : MvxAndroidValueConverter<bool, Color>
    {
        /// <summary>
        /// Holds the default Color value until ActivityInitialized has set it.
        /// </summary>
        private Color _mainGreenColor;

        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
            {
                return Color.White;
            }

            return _mainGreenColor;
        }

        protected override void ActivityInitialized(Activity activity)
        {
            _mainGreenColor = new Color(ContextCompat.GetColor(activity, Resource.Color.mainGreenColor));
        }
    }
}
