/*
 * Returns a colour resource id, not a resolved colour: Training gives timeRemaningValueColor and
 * every other task type gives labelColor.
 */
using System;
using AndroidX.Interpolator.View.Animation;
using MvvmCross.Converters;
using LorviNo.Core.Data.Models;

namespace LorviNo.Droid.Converters.Tasks
{
    public class TaskTypeToColorResourceIdValueConverter : MvxValueConverter<TaskType, int>
    {
        protected override int Convert(TaskType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == TaskType.Training)
            {
                return Resource.Color.timeRemaningValueColor;
            }

            return Resource.Color.labelColor;
        }
    }
}
