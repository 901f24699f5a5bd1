/*
 * Picks an image file name from a status flag: true gives "check_circle.png" and false gives
 * "circle.png".
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Droid.ValueConverters
{
    public class StatusToImageValueConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
            {
                return "circle.png";
            }

            return "check_circle.png";
        }
    }
}
