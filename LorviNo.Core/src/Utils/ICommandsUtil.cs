/*
 * Declares conversions between API responses, presentation models and TaskCommand objects.
 * CreateCommand builds a command from a response or a bare CommandType, while Map and MapResponse
 * turn presentation models back into API shapes.
 */
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Utils {
    public interface ICommandsUtil {
        TaskCommand CreateCommand(TaskCommandResponse response);
        ApiTaskCommand Map(BaseTaskCommandPresentationModel presentationModel);
        TaskCommandResponse MapResponse(BaseTaskCommandPresentationModel presentationModel);
        TaskCommand CopyCommand<T>(T data) where T : BaseTaskCommandPresentationModel;
        /// <summary>
        /// Copy has no type constraint, so any type may be passed.
        /// </summary>
        T Copy<T>(T data);
        TaskCommand CreateCommand(CommandType cmdType);
    }
}
