/*
 * A binding converter that gives a command-center task state its localized label. Active and
 * occupied share the active text, and closed gets the finished text.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.CommandCenter
{
    public class MyTaskStateToTextConverter : MvxValueConverter<TaskState, string>
    {
        protected override string Convert(TaskState value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case TaskState.Active:
                case TaskState.Occupied:
                    return UserInterface.CommandCenterTask_Active;
                case TaskState.Closed:
                    return UserInterface.CommandCenterTask_Finished;
                // Any other state, or an undefined value, produces no label at all.
                default:
                    return null;
            }
        }
    }
}
