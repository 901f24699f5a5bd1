/*
 * Tints an option green when true and plain gray when false. The green is read from the app
 * resources in the activity hook.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross.UI;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class BoolToOptionTintColorConverter : MvxAndroidValueConverter<bool, Color>
    {
        private Color _mainGreenColor;

        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value ? Color.Gray : _mainGreenColor;
        }

        /// <summary>
        /// This overrides the base converter's activity hook. Convert returns the cached green, so
        /// this must run before a true value is converted.
        /// </summary>
        protected override void ActivityInitialized(Activity activity)
        {
            _mainGreenColor = new Color(ContextCompat.GetColor(activity, Resource.Color.mainGreen));
        }
    }
}
