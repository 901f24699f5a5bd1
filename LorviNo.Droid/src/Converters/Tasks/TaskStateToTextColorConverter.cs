/*
 * Gives black text for InProgress, ToCorrect and Reservation and white for all other states.
 * Unlike the alpha-black converter, it also makes Reservation black.
 */
using System;
using System.Globalization;
using Color = Android.Graphics.Color;
using LorviNo.Core.Data.Models;

namespace LorviNo.Droid.Converters.Tasks
{
    public class TaskStateToTextColorConverter : MvvmCross.Converters.MvxValueConverter<TaskState, Color>
    {
        protected override Color Convert(TaskState value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == TaskState.InProgress || 
                value == TaskState.ToCorrect ||
                value == TaskState.Reservation)
            {
                return Color.Black;
            }
            
            return Color.White;
        }
    }
}
