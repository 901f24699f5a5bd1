/*
 * Maps a rate option's checked flag to its text color: white when true and black when false.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class RateIsCheckedToTextColorConverter
        : MvxValueConverter<bool, Color>
    {
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? Color.White :
                Color.Black;
        }
    }
}
