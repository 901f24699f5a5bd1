/*
 * Maps a bool to one of two fixed hex colors: "#000000" for true and the lighter "#cccccc" for
 * false.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Corona
{
    public class NextEnabledToColorConverter : MvxValueConverter<bool, Color>
    {
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return Color.ParseColor(value ? "#000000" : "#cccccc");
        }
    }
}
