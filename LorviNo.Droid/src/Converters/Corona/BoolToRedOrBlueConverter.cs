/*
 * Maps a bool to one of two fixed hex colors, the first for true and the second for false, and
 * parses the string on every call.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Corona
{
    public class BoolToRedOrBlueConverter : MvxValueConverter<bool, Color>
    {
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return Color.ParseColor(value ? "#f24b55" :
            "#4d7efe");
        }
    }
}
