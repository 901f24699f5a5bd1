/*
 * Tints the system messages image light blue while messages are visible and white otherwise,
 * reading the blue from resources once an activity is available.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters
{
    // toolbar color swap to blue
    public class SystemMessagesVisibleImageTint : MvxAndroidValueConverter<bool, Color>
    {
        /// <summary>
        /// Holds the default Color, with all channels zero, until ActivityInitialized sets it.
        /// </summary>
        public Color LightBlueColor { get; private set; }
        
        protected override Color Convert (bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? LightBlueColor : Color.White;
        }

        /// <summary>
        /// Called once by the base class with the first available activity.
        /// </summary>
        protected override void ActivityInitialized(Activity activity)
        {
            LightBlueColor = new Color(ContextCompat.GetColor(activity, Resource.Color.settings_header_blue));
        }
    }
}
