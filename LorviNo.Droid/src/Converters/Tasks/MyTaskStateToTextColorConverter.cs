/*
 * Gives black text for Finished tasks and white text for every other state, so no state makes it
 * throw.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using LorviNo.Core.Data.Models;

namespace LorviNo.Droid.Converters.Tasks
{
    public class MyTaskStateToTextColorConverter : MvvmCross.Converters.MvxValueConverter<TaskState, Color>
    {
        protected override Color Convert(TaskState value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == TaskState.Finished)
            {
                return Color.Black;
            }
            
            return Color.White;
        }
    }
}
