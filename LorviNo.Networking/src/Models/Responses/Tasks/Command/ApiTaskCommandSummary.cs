/*
 * Summary command with no fields of its own, typed as Summary by its constructor and attribute.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Summary)]
    public class ApiTaskCommandSummary : ApiTaskCommand
    {
        public ApiTaskCommandSummary()
        {
            CommandType = CommandType.Summary;
        }
    }
}
