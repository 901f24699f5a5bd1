/*
 * Strips all text between "<" and the nearest ">" on one line; escaped tags and entities such as
 * &nbsp; stay.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using MvvmCross.Converters;

namespace LorviNo.Core.Converters
{
    public class TrimHTMLConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return Regex.Replace(value, "<.*?>", string.Empty);
        }
    }
}
