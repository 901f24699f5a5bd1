/*
 * Presentation model for nationality commands; it adds nothing to the base fields.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.Nationality)]
    public class TaskCommandNationalityPresentationModel : BaseTaskCommandPresentationModel
    {
        
    }
}
