/*
 * Presentation model for drawing commands, adding only the text for the command's button.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.Drawing)]
    public class TaskCommandDrawingPresentationModel : BaseTaskCommandPresentationModel
    {
         public string ButtonTitle { get; set; }
    }
}
