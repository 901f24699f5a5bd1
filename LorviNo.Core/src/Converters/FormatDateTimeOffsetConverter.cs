/*
 * Converts an offset time to local time and formats it with the format string passed as the
 * binding parameter; without a string parameter it returns an empty string.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Core.Converters
{
    public class FormatDateTimeOffsetConverter : MvxValueConverter<DateTimeOffset, string>
    {
        protected override string Convert(DateTimeOffset value, Type targetType, object parameter, CultureInfo culture)
        {
            var parameterAsFormat = parameter as string;

            if (parameterAsFormat != null)
                return value.ToLocalTime().ToString(parameterAsFormat);

            return string.Empty;
        }
    }
}
