/*
 * Turns an optional deadline into list text by whole days left. The cases are none or past, today,
 * one day, several days, about a month, or the plain date beyond that.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.TaskCommands
{
    public class DateToTextConverter : MvxValueConverter<DateTimeOffset?, string>
    {
        public DateToTextConverter() { }

        protected override string Convert(DateTimeOffset? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return UserInterface.CommandCenter_List_Date_noDeadline;

            // The cast truncates toward zero, so 1.9 days left gives 1, and up to a day past the
            // deadline (-0.9) still gives 0, which reads as today.
            int daysLeft = (int)(value - DateTimeOffset.Now).Value.TotalDays;
            if (daysLeft < 0)
            {
                return UserInterface.CommandCenter_List_Date_noDeadline;
            }
            if (daysLeft == 0)
            {
                return UserInterface.CommandCenter_List_Date_today;
            }

            if (daysLeft == 1)
            {
                return "1 " + UserInterface.CommandCenter_List_Date_oneday;
            }

            if (daysLeft < 27 && daysLeft > 1)
            {
                return string.Format("{0} {1}", daysLeft, UserInterface.CommandCenter_List_Date_manyDays);
            }

            // Deadlines 27 to 31 days away share one month label; 32 days and more print the date
            // in the offset's own time.
            if (daysLeft >= 27 && daysLeft <= 31)
            {
                return UserInterface.CommandCenter_List_Date_month;
            }

            return value.Value.ToString("dd.MM.yyyy");
        }
    }
}
