using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    /// <summary>
    /// Serves subprocess, view and form commands; Initialized does nothing here.
    /// </summary>
    [TaskCommandPresentationModel(CommandType.Subprocess, CommandType.View, CommandType.Form)]
    public class TaskCommandGroupPresentationModel : TaskCommandSubprocessPresentationModel
    {
        /// <summary>
        /// Leaves restoring to the caller; no saved answer is parsed.
        /// </summary>
        public override void Initialized()
        {
        }
    }
}
