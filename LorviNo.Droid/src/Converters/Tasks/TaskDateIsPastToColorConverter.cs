/*
 * Colours a task's due date. A finished task that was accepted or is not yet rated is gray.
 * Otherwise the final expiration date, in local time, chooses between red, orange and gray, and
 * InstanceConfig's TwoColorDueTime switches between two hour thresholds and a plain overdue check.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;
using LorviNo.Core.Configuration;
using LorviNo.Core.Extensions;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Droid.Converters.Tasks
{
    public class TaskDateIsPastToColorConverter : MvxAndroidValueConverter<TaskModelLight, Color>
    {
        private Color _gray;
        private Color _orange;

        private Color _red;

        protected override Color Convert(TaskModelLight value, Type targetType, object parameter, CultureInfo culture)
        {
            // A finished task that was rated but not accepted skips this check and is coloured by
            // its date, like an open task.
            if (value.IsFinished && (value.WasAccepted || value.NotRatedYet))
            {
                return _gray;
            }

            if (value.FinalExpirationDate.HasValue)
            {
                if (InstanceConfig.Current.TwoColorDueTime)
                {
                    // The 2-hour check runs before the 8-hour one, so a date that passes both
                    // returns red. Swapping the checks would make that date orange.
                    if (value.FinalExpirationDate.Value.LocalDateTime.LessThenHoursLeft(2))
                    {
                        return _red;
                    }

                    if (value.FinalExpirationDate.Value.LocalDateTime.LessThenHoursLeft(8))
                    {
                        return _orange;
                    }
                }
                else
                {
                    // Example: an expiration at 09:00 local, with the clock at 10:00, gives red.
                    // An expiration at 11:00 falls through to gray.
                    if (value.FinalExpirationDate.Value.LocalDateTime < DateTime.Now)
                    {
                        return _red;
                    }
                }
            }

            // Also reached when no expiration date is set.
            return _gray;
        }

        protected override void ActivityInitialized(Activity activity)
        {
            _red = new Color(ContextCompat.GetColor(activity, Resource.Color.redIconColor));
            _gray = new Color(ContextCompat.GetColor(activity, Resource.Color.taskExpirationColor));
            _orange = new Color(ContextCompat.GetColor(activity, Android.Resource.Color.HoloOrangeLight));
        }
    }
}
