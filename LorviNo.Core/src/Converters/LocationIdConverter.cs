/*
 * Prefixes the numeric id with "id. ", so 42 becomes "id. 42".
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Core.Converters
{
    public class LocationIdConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            return $"id. {value}";
        }
    }
}
