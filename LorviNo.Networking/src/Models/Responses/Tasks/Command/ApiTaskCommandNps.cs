/*
 * Nps command whose options and answer matching come entirely from ApiOptionsCommand.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Nps)]
    public class ApiTaskCommandNps : ApiOptionsCommand
    {
        public ApiTaskCommandNps()
        {
            CommandType = CommandType.Nps;
        }
    }
}
