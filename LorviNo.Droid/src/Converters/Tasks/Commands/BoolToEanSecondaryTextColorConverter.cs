/*
 * Maps a boolean to a secondary text colour: false gives gray, and true gives the mainGreenColor
 * resource. ActivityInitialized reads that resource through ContextCompat and caches it in a
 * field.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class BoolToEanSecondaryTextColorConverter : MvxAndroidValueConverter<bool, Color>
    {
        /// <summary>
        /// Holds the default Color value until ActivityInitialized sets it.
        /// </summary>
        private Color _mainGreenColor;

        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
            {
                return Color.Gray;
            }
            
            return _mainGreenColor;
        }

        protected override void ActivityInitialized(Activity activity)
        {
            _mainGreenColor = new Color(ContextCompat.GetColor(activity, Resource.Color.mainGreenColor));
        }
    }
}
