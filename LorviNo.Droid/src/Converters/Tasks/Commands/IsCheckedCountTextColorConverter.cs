/*
 * Maps a checked flag to the text color of a count: white when true and the framework's gray when
 * false.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class IsCheckedCountTextColorConverter
        : MvxValueConverter<bool, Color>
    {
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? Color.White :
                Color.Gray;
        }
    }
}
