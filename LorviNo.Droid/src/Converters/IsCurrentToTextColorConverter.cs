/*
 * Colors text dark grey for the current item and a lighter grey for the rest.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Android.Views;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters
{
    public class IsCurrentToTextColorConverter : MvxValueConverter<bool, Android.Graphics.Color>
    {
        protected override Color Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ParseColor reads the hex literal into an opaque color on every call.
            return Color.ParseColor(value ? "#555555" : "#999999");
        }


    }
}
