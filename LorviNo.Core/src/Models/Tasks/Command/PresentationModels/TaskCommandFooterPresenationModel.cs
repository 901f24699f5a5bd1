/*
 * Presentation model for end-of-task commands, with a flag choosing the standard end screen.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.End_Task)]
    public class TaskCommandFooterPresenationModel : BaseTaskCommandPresentationModel
    {
        public bool IsStandardEndScreen { get; set; }
    }
}
