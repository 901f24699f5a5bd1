/*
 * Gives black for InProgress and ToCorrect and white for every other state. It returns the
 * Color.Black and Color.White constants without changing their alpha.
 */
using System;
using System.Globalization;
using LorviNo.Core.Data.Models;
using Color = Android.Graphics.Color;

namespace LorviNo.Droid.Converters.Tasks
{
    public class TaskStateToAlphaBlackColorConverter : MvvmCross.Converters.MvxValueConverter<TaskState, Color>
    {
        protected override Color Convert(TaskState value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == TaskState.InProgress || value == TaskState.ToCorrect)
            {
                return Color.Black;
            }
            
            return Color.White;
        }
    }
}
