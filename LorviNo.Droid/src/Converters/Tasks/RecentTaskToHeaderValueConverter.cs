/*
 * Builds a header by joining a recent task's name and competitor id with " - ". For example, name
 * "Shelf check" and id 42 give "Shelf check - 42".
 */
using System;
using System.Globalization;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Droid.Converters.Tasks
{
    public class RecentTaskToHeaderValueConverter : MvxValueConverter<RecentTask, string>
    {
        protected override string Convert(RecentTask value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.TaskName + " - " + value.CompetitorId;
        }
    }
}
