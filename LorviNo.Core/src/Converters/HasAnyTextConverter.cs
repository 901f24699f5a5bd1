/*
 * True for any string with at least one character, whitespace included; null and empty give false.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.UI;

namespace LorviNo.Core.Converters
{
    public class HasAnyTextConverter : MvxValueConverter<string, bool>
    {
        protected override bool Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrEmpty(value);
        }
    }
}
