/*
 * Answer for code commands is read only from Code; values assigned to Answer go to the base setter
 * but are never returned.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.Code)]
    public class TaskCommandCodePresentationModel : BaseTaskCommandPresentationModel
    {
        public string Code { get; set; }

        public override string Answer => Code;
    }
}
