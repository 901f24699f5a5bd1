/*
 * Two converters turn a flag into an opacity, using 0.35 for faded and 1.0 for opaque, with
 * opposite mappings.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.UI;

namespace LorviNo.Core.Converters
{
    public class BoolToAlphaConverter : MvxValueConverter<bool, double>
    {
        private const double Faded = 0.35;
        private const double Opaque = 1.0;
            
        protected override double Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // true fades to 0.35 and false stays fully opaque.
            return value == false ? Opaque : Faded;
        }
    }

    public class InvertedBoolToAlphaConverter : MvxValueConverter<bool, double>
    {
        private const double Faded = 0.35;
        private const double Opaque = 1.0;

        protected override double Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // Reverse of BoolToAlphaConverter: false fades to 0.35, true gives 1.0.
            return value == false ? Faded : Opaque;
        }
    }

}
