/*
 * Presentation model for external link commands, holding the link and the title shown for it.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.ExternalLink)]
    public class TaskCommandExternalLinkPresentationModel: BaseTaskCommandPresentationModel
    {
        public string LinkTitle { get; set; }
        public string Link { get; set; }
    }
}
