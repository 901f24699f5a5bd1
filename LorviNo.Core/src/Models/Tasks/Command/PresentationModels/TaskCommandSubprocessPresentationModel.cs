/*
 * Abstract base for commands made of child command models. The children start as an empty list,
 * and the id of the chosen subprocess is null until set.
 */
namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    using System.Collections.Generic;

    public abstract class TaskCommandSubprocessPresentationModel : BaseTaskCommandPresentationModel
    {
        public IList<BaseTaskCommandPresentationModel> SubprocessCommands { get; set; } =
            new List<BaseTaskCommandPresentationModel>();

        public int? SelectedSubprocessId { get; set; }

    }
}
