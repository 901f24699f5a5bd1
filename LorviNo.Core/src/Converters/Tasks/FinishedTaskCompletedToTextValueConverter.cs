/*
 * Gives a status label for history tasks only; other tasks get an empty string.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.Tasks
{
    public class FinishedTaskCompletedToTextValueConverter : MvxValueConverter<TaskModelLight, string>
    {
        protected override string Convert(TaskModelLight value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value.IsHistoryTask)
                return string.Empty;

            // Rated tasks show rejected or done according to WasAccepted; unrated ones show the
            // awaiting-rate text.
            if (!value.NotRatedYet)
            {
                if (!value.WasAccepted)
                    return UserInterface.PreciseTime_Rejected;
                else
                    return UserInterface.PreciseTime_Done;
            }
            else
                return UserInterface.PreciseTime_AwaitingRate;
            
        }
    }
}
