/*
 * A binding converter that yields true only for a closed task and false for every other TaskState
 * value, defined or not.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.CommandCenter
{
    public class MyTaskStateToBoolConverter : MvxValueConverter<TaskState, bool>
    {
        protected override bool Convert(TaskState value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case TaskState.Closed:
                    return true;
                default:
                    return false;
            }
        }
    }
}
