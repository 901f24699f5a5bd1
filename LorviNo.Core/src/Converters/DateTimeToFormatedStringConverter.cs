/*
 * Three fixed-format converters for dates, date-times with offset and durations; none of them
 * passes on the culture argument.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Core.Converters
{
    public class DateTimeToFormatedStringConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString("dd.MM.yyyy");
        }
    }

    public class DateTimeOffsetToFormatedStringConverter : MvxValueConverter<DateTimeOffset, string>
    {
        protected override string Convert(DateTimeOffset value, Type targetType, object parameter, CultureInfo culture)
        {
            // The offset's own clock time is printed, not converted to local time.
            return value.ToString("dd.MM.yyyy HH:mm");
        }
    }

    public class TimeSpanToFormatedStringConverter : MvxValueConverter<TimeSpan, string>
    {
        protected override string Convert(TimeSpan value, Type targetType, object parameter, CultureInfo culture)
        {
            // Whole days are dropped: a span of 1 day, 2 h, 3 min and 4 s prints "02:03:04".
            return string.Format("{0:00}:{1:00}:{2:00}", value.Hours, value.Minutes, value.Seconds);
        }
    }
}
