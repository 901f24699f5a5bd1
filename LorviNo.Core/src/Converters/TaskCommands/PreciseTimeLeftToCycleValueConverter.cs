/*
 * Turns the time left until a task's current cycle ends into localized text. Under an hour it
 * shows minutes; otherwise it shows whole hours. The minute and hour counts each use a
 * single-unit, small-count or large-count string.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Extensions;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.TaskCommands
{
    public class PreciseTimeLeftToCycleValueConverter : MvxValueConverter<TaskModelLight, string>
    {
        protected override string Convert(TaskModelLight value, Type targetType, object parameter, CultureInfo culture)
        {
            // With no current cycle, the text is blank rather than a countdown.
            if (value.CurrentCycle == null)
            {
                return string.Empty;
            }
            // ToLocalTime treats an EndHour of Unspecified kind as UTC. Once the end has passed,
            // the difference is negative.
            var timeDifference = value.CurrentCycle.Value.EndHour.ToLocalTime() - DateTime.Now;
            // The casts truncate toward zero: 59.9 minutes becomes 59, and an ended cycle gives
            // zero or a negative count, which lands in the "<= 1" minute case.
            var totalMinutes = (int) timeDifference.TotalMinutes;
            var totalHours = (int) timeDifference.TotalHours;
            // Example: 3 h 10 min left gives totalMinutes 190 and totalHours 3, so the result is
            // "3" plus the small-hour text. 119 minutes gives totalHours 1 and the single-hour
            // text.
            if (totalMinutes < 60)
            {
                if (totalMinutes <= 1)
                {
                    // The "?? \"\"" returns an empty string if the resource is missing, instead of
                    // null.
                    return UserInterface.PreciseTime_Minute_Cycle ?? "";
                }
                else if (totalMinutes > 1 && totalMinutes < 5)
                {
                    return $"{UserInterface.TimeLeft_Prefix}{totalMinutes} {UserInterface.PreciseTime_SmallMinute_Cycle}";
                }
                else
                {
                    return $"{UserInterface.TimeLeft_Prefix}{totalMinutes} {UserInterface.PreciseTime_BigMinute_Cycle}";
                }
            }
            else
            {
                if (totalHours <= 1)
                {
                    return UserInterface.PreciseTime_Hour_Cycle ?? "";
                }
                else if (totalHours > 1 && totalHours < 5)
                {
                    return $"{totalHours} {UserInterface.PreciseTime_SmallHour_Cycle}";
                }
                else
                {
                    return $"{totalHours} {UserInterface.PreciseTime_BigHour_Cycle}";
                }
            }
        }
    }
        
}
