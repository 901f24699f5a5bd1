/*
 * Dynamic radio command; option ordering and answer matching come entirely from ApiOptionsCommand.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.DynamicRadio)]
    public class ApiTaskCommandDynamicRadio : ApiOptionsCommand
    {
        public ApiTaskCommandDynamicRadio()
        {
            CommandType = CommandType.DynamicRadio;
        }
    }
}
