/*
 * Negates a flag, for bindings that need the opposite of a view-model boolean.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Core.Converters
{
    public class InvertedBoolConverter : MvxValueConverter<bool, bool>
    {
        protected override bool Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == false;
        }
    }
}
