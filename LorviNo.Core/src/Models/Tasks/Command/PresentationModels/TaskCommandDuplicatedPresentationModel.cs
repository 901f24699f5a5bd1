/*
 * Holds settings for duplicated-task commands: the ids of the command and command group it refers
 * to, the MinTimes and MaxTimes bounds and a per-location maximum; it has no logic of its own.
 */
using LorviNo.Core.Data.Models;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.DuplicatedTask)]
    public class TaskCommandDuplicatedPresentationModel : BaseTaskCommandPresentationModel
    {
        public int? DuplicatedCommandId { get; set; }
        public int? DuplicatedCommandGroupId { get; set; }
        public int MinTimes { get; set; }
        public int MaxTimes { get; set; }
        
        public int MaxDuplicationPerLocationProvidedByCommand { get; set; }

    }
}
