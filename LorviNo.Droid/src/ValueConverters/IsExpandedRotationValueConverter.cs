/*
 * Turns an expanded flag into a rotation in degrees. True gives 180, a half turn, and false gives
 * 0.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Droid.ValueConverters
{
    public class IsExpandedRotationValueConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
            {
                return 0;
            }

            return 180;
        }
    }
}
