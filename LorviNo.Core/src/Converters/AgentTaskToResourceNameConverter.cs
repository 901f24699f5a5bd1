/*
 * Maps an agent task to the resource name of its list icon by checking the cyclic flag first, then
 * the completion state.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Core.Converters
{
    public class AgentTaskToResourceNameConverter : MvxValueConverter<AgentTaskLight, string>
    {
        protected override string Convert(AgentTaskLight value, Type targetType, object parameter, CultureInfo culture)
        {
            // Cyclic tasks get this icon whatever their state, so a completed cyclic task never
            // shows the done icon.
            if (value.IsCyclical)
                return "res:icon_task_cyclic.png";
            if (value.TaskState == TaskState.Completed)
                return "res:command_icon_done.png";
            return "res:icon_task_not_started.png";
        }
    }
}
