/*
 * Yes/no command that reuses the option ordering and answer checking of ApiOptionsCommand.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Boolean)]
    public class ApiTaskCommandBool : ApiOptionsCommand
    {
        public ApiTaskCommandBool()
        {
            CommandType = CommandType.Boolean;
        }
    }
}
