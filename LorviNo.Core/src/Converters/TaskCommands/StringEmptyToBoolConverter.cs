/*
 * A binding converter that yields true when a string has content and false for null or empty. A
 * whitespace-only string still counts as content.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Core.Converters.TaskCommands
{
    public class StringEmptyToBoolConverter : MvxValueConverter<string, bool>
    {
        protected override bool Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrEmpty(value);
        }
    }
}
