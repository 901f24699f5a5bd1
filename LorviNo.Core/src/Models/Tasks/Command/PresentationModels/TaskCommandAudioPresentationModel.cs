/*
 * Presentation model shared by Audio and Video commands, adding a minimum and maximum length to
 * the base fields.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.Audio, CommandType.Video)]
    public class TaskCommandAudioPresentationModel : BaseTaskCommandPresentationModel
    {
        public int MinLength { get; set; }
        public int MaxLength { get; set; }
    }
}
