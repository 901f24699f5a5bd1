/*
 * Writes the price in the current culture's default float format, then a space and the localized
 * currency suffix.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters
{
    /// <summary>
    /// Converts fuel price to string
    /// </summary>
    public class FuelPriceToFormattedStringConverter : MvxValueConverter<float, string>
    {
        protected override string Convert(float value, Type targetType, object parameter, CultureInfo culture)
        {
            return $"{value} {UserInterface.FuelHistory_CurrencySuffix}";
        }
    }
}
