/*
 * Describes a task's deadline at minute precision. Completed tasks show their final expiry date
 * and today's tasks the today text; otherwise the time remaining picks between an expired note, a
 * minutes count or the plain date.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Extensions.Tasks;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.TaskCommands
{
    public class PreciseTimeLeftValueConverter : MvxValueConverter<TaskModelLight, string>
    {
        protected override string Convert(TaskModelLight value, Type targetType, object parameter, CultureInfo culture)
        {
            bool hideDeadlineText = false;
            // A bool binding parameter set to true drops the expired prefix; any other parameter
            // leaves it shown.
            if (parameter != null)
                if (parameter is bool)
                    hideDeadlineText = (bool)parameter;

            if(value.TaskState == Data.Models.TaskState.Completed) 
                return value.FinalExpirationDate?.LocalDateTime.ToString("dd.MM.yyyy H:mm") ?? string.Empty;

            // This runs before the deadline checks, so a task counted as for today never reaches
            // the minute or date text.
            if (value.IsForToday())
                return UserInterface.CommandCenter_List_Date_today;

            if (value.FinalExpirationDate == null)
                return UserInterface.CommandCenter_List_Date_noDeadline;

            var date = value.FinalExpirationDate.Value.LocalDateTime;
            // Truncation toward zero means up to a minute past the deadline gives 0, which still
            // shows the one-minute text rather than expired.
            int minutesLeft = (int)(date - DateTime.Now).TotalMinutes;
            if (minutesLeft < 0)
            {
                return (hideDeadlineText ? string.Empty : UserInterface.PreciseTime_DeadlineExpired) + " " + date.ToString("dd.MM.yyyy H:mm");
            }

            if (minutesLeft < 60) // if time left time left text like x minutes
            {
                // 0 or 1 minute gives the single-minute text; 2 to 4 and 5 to 59 use different
                // unit words, e.g. 3 gives TimeLeft_Prefix + "3 " + PreciseTime_LittleMinutes.
                if (minutesLeft <= 1)
                    return UserInterface.PreciseTime_Minute ?? string.Empty;
                else if (minutesLeft > 1 && minutesLeft < 5)
                    return string.Format("{0}{1} {2}", UserInterface.TimeLeft_Prefix, minutesLeft, UserInterface.PreciseTime_LittleMinutes);
                else
                    return string.Format("{0}{1} {2}", UserInterface.TimeLeft_Prefix, minutesLeft, UserInterface.PreciseTime_BigMinutes);
            }

            return date.ToString("dd.MM.yyyy H:mm");
        }

        
    }
}
