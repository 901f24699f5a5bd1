/*
 * Command with no fields beyond the base; only its constructor and attribute mark it as the
 * Nationality type.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Nationality)]
    public class ApiTaskCommandNationality : ApiTaskCommand
    {
        public ApiTaskCommandNationality()
        {
            CommandType = CommandType.Nationality;
        }
    }
}
