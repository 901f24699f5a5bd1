/*
 * Presentation model for read-text commands, holding only the text to show.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.ReadText)]
    public class TaskCommandReadTextPresentationModel : BaseTaskCommandPresentationModel
    {
        public string Text { get; set; }
    }
}
