/*
 * Formats a distance with one decimal place and no unit, e.g. 2.36 gives "2.4".
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Core.Converters.Start
{
    public class DoubleToDistanceStringConverter : MvxValueConverter<double, string>
    {
        protected override string Convert(double value, Type targetType, object parameter, CultureInfo culture)
        {
            // Interpolation uses the current thread culture, not the culture argument, so the
            // decimal separator may be a comma.
            return $"{value:F1}";
        }
    }
}
