/*
 * Radio command taking option ordering and answer matching unchanged from ApiOptionsCommand.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Radio)]
    public class ApiTaskCommandRadio : ApiOptionsCommand
    {
        public ApiTaskCommandRadio()
        {
            CommandType = CommandType.Radio;
        }
    }
}
