/*
 * Describes a task cycle's timing: the current cycle is handed to the precise time-left converter,
 * a cycle not yet started gets no text, and any other cycle shows when it ended.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Converters.TaskCommands;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters
{
    public class CycleToFinishedOrFinishTimeConverter : MvxValueConverter<TaskCycle, string>
    {
        readonly PreciseTimeLeftToCycleValueConverter InnerCycleConverter = new PreciseTimeLeftToCycleValueConverter();
        
        protected override string Convert(TaskCycle value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.IsCurrent) 
            {
                // The inner converter takes a whole task, so the cycle is wrapped in a throwaway
                // TaskModelLight whose Cycles list holds just this cycle.
                TaskModelLight task = new TaskModelLight(){ Cycles = new System.Collections.Generic.List<TaskCycle>{value} };
                return InnerCycleConverter.Convert(task, targetType, parameter, culture) as string;
            }

            // The start hour is compared in local time; a cycle that has not begun yet shows
            // nothing.
            if (DateTime.Now < value.StartHour.LocalDateTime)
                return string.Empty;
            
            return UserInterface.Cycle_EndedAt + " " + value.FinishedHour.LocalDateTime.ToString("HH:mm");
        }
    }
    
  
}
