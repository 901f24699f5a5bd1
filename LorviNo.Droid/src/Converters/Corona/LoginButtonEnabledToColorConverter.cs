/*
 * Maps a bool to white in #AARRGGBB form: fully opaque for true, and alpha 0x66 (about 40%
 * opacity) for false.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Corona
{
    public class LoginButtonEnabledToColorConverter : MvxValueConverter<bool, Color>
    {
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return Color.ParseColor(value ? "#FFFFFFFF" : "#66FFFFFF");
        }
    }
}
