/*
 * Footer step of a task, typed as the Footer option; it exposes whether the standard end screen is
 * used, a flag stored in its presentation model.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using static LorviNo.Core.Models.Tasks.OptionType;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.TaskSubCommandLast)]
    public class TaskCommandLast : TaskCommand<TaskCommandFooterPresenationModel>
    {
        public TaskCommandLast()
        {
            OptionType = Footer;
        }

        public bool IsStandardEndScreen
        {
            get => Model.IsStandardEndScreen;
            set => Model.IsStandardEndScreen = value;
        }
    }
}
