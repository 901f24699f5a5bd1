/*
 * Describes one cycle of a recurring task: start, end and finish times, a flag for each weekday,
 * an order, and current and finished flags.
 */
using System;

namespace LorviNo.Core.Models.Tasks
{
    public class TaskCycle
    {
        public DateTimeOffset StartHour { get; set; }

        public DateTimeOffset EndHour { get; set; }

        public DateTimeOffset FinishedHour { get; set; }

        public bool Mondays { get; set; }

        public bool Tuesdays { get; set; }

        public bool Wednesdays { get; set; }

        public bool Thursdays { get; set; }

        public bool Fridays { get; set; }

        public bool Saturdays { get; set; }

        public bool Sundays { get; set; }

        public int Order { get; set; }

        public bool IsCurrent { get; set; }

        public bool IsFinished { get; set; }

        public bool IsDayOfWeek(DayOfWeek day)
        {
            // && binds tighter than ||, so the result is true only when the day equals a weekday
            // whose flag is set; for example, Saturday with only Mondays set gives false.
            return day == DayOfWeek.Monday && Mondays ||
            day == DayOfWeek.Tuesday && Tuesdays ||
            day == DayOfWeek.Wednesday && Wednesdays ||
            day == DayOfWeek.Thursday && Thursdays ||
            day == DayOfWeek.Friday && Fridays ||
            day == DayOfWeek.Saturday && Saturdays ||
            day == DayOfWeek.Sunday && Sundays;
        }
    }
}
