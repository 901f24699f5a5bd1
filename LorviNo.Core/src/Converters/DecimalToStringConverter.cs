/*
 * Binds a decimal to its text in both directions, each using the current culture.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Core.Converters
{
    public class DecimalToStringConverter : MvxValueConverter<decimal, string>
    {
        protected override string Convert(decimal value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString();
        }

        protected override decimal ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Text that fails to parse leaves output at zero, so invalid input binds back as 0.
            decimal.TryParse(value, out decimal output);
            return output;
        }
    }
}
