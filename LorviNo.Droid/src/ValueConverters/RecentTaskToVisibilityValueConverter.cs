/*
 * Yields true only when the recent task has a completed date. A null or empty date string gives
 * false.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Droid.ValueConverters
{
    public class RecentTaskToVisibilityValueConverter : MvxValueConverter<RecentTask, bool>
    {
        protected override bool Convert(RecentTask value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrEmpty(value.CompletedDate);
        }
    }
}
