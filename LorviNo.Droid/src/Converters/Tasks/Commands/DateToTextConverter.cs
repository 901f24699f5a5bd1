/*
 * Turns an optional deadline into a color and a text for a command list. Both converters get whole
 * days until the deadline by truncating the difference from the current time, and treat a null
 * deadline as no deadline.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Android.Widget;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;
using MvvmCross.UI;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class DateToTextColorConverter : MvxAndroidValueConverter<DateTimeOffset?, Color>
    {
        private Color _gray;
        private Color _red;

        protected override Color Convert(DateTimeOffset? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return _gray;

            // Only deadlines 0 or 1 whole days away turn red. For example, 1.7 days truncates to 1
            // and is red, while 2.3 days gives 2 and stays gray.
            var days = (int)(value - DateTimeOffset.Now)?.TotalDays;
            if (days != 0 && days != 1)
                return _gray;

            return _red;
        }

        protected override void ActivityInitialized(Android.App.Activity activity)
        {
            _gray = new Color(AndroidX.Core.Content.ContextCompat.GetColor(activity, Resource.Color.deadlineGrayColor));
            _red = new Color(AndroidX.Core.Content.ContextCompat.GetColor(activity, Resource.Color.deadlineRedColor));
        }
    }

    public class DateToTextConverter : MvxValueConverter<DateTimeOffset?, string>
    {
        protected override string Convert(DateTimeOffset? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return UserInterface.CommandCenter_List_Date_noDeadline;

            var days = (int)(value - DateTimeOffset.Now)?.TotalDays;

            // A negative day count reuses the no-deadline text.
            if (days < 0)
                return UserInterface.CommandCenter_List_Date_noDeadline;

            if (days == 0)
                return UserInterface.CommandCenter_List_Date_today;

            if (days == 1)
                return $"1 {UserInterface.CommandCenter_List_Date_oneday}";

            // From 2 to 26 days, the count is shown with the many-days text, so 5.4 days gives "5
            // " followed by that text. From 27 to 31 days, the month text is shown.
            if (days < 27 && days > 1)
                return $"{days} {UserInterface.CommandCenter_List_Date_manyDays}";

            if (days <= 31 && days >= 27 )
                return UserInterface.CommandCenter_List_Date_month;

            // A deadline 32 or more days away shows the date itself as day.month.year.
            return value.Value.ToString("dd.MM.yyyy");
        }
    }
}
