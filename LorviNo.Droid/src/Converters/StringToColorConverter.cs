/*
 * Parses a hex color string that has no leading '#' into an Android color, falling back to the
 * app's main green.
 */
using System;
using System.Globalization;
using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;

namespace LorviNo.Droid.Converters
{
    public class StringToColorConverter : MvxValueConverter<string, Android.Graphics.Color>
    {
        protected override Android.Graphics.Color Convert (string value, Type targetType, object parameter, CultureInfo culture)
        {
            IMvxAndroidCurrentTopActivity innerActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();

            // The fallback is computed first so that it is what gets returned when parsing fails.
            Android.Graphics.Color color = new Android.Graphics.Color(ContextCompat.GetColor(innerActivity.Activity, Resource.Color.mainGreen));
                
            // For example "FF8800" becomes "#FF8800"; a null value becomes "#", which ParseColor
            // rejects, leaving the green fallback.
            value = $"#{value}";
            try
            {
                color = Android.Graphics.Color.ParseColor(value);
            }
            catch (Exception e)
            {
                // ignored
            }
            return color;
        }
    }
}
