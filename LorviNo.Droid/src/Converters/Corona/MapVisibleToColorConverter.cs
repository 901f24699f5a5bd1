/*
 * Turns a bound bool into an Android colour parsed from a hex string on each call, giving black
 * for true and a light gray for false.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Corona
{
    public class MapVisibleToColorConverter : MvxValueConverter<bool, Color>
    {
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // "#000000" is black; false gives the same gray as BoolToBlackOrGrayConverter.
            return Color.ParseColor(value ? "#000000" : "#a5a6a8");
        }
    }
}
