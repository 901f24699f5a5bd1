using System;

namespace LorviNo.Core.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// True when fewer than the given hours are left until the local date, a date already
        /// past included: 14:00 is less than 2 hours away at 12:30, but not at 11:30.
        /// </summary>
        public static bool LessThenHoursLeft(this DateTime localDate, int hours)
        {
            return localDate - DateTime.Now < TimeSpan.FromHours(hours);
        }
    }
}
