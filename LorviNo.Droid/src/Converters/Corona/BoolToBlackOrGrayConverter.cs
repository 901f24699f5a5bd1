/*
 * Maps a bool to one of two fixed colors parsed from hex strings: the black string for true and
 * the gray one for false.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Corona
{
    public class BoolToBlackOrGrayConverter : MvxValueConverter<bool, Color>
    {
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return Color.ParseColor(value ? "#000000" :
            "#a5a6a8");
        }
    }
}
