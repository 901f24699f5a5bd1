/*
 * Maps a boolean to an option's text colour: true gives black, and false gives the
 * profilebackgroundcolor resource, which ActivityInitialized reads through ContextCompat.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class BoolToOptionTextColorConverter : MvxAndroidValueConverter<bool, Color>
    {
        /// <summary>
        /// Holds the default Color value until ActivityInitialized resolves the
        /// profilebackgroundcolor resource into it.
        /// </summary>
        private Color _grayColor;

        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
            {
                return _grayColor;
            }

            return Color.Black;
        }

        protected override void ActivityInitialized(Activity activity)
        {
            _grayColor = new Color(ContextCompat.GetColor(activity, Resource.Color.profilebackgroundcolor));
        }
    }
}
