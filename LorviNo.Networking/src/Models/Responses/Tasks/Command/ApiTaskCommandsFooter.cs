/*
 * Command of type End whose only extra field is IsStandardEndScreen, read from
 * "isStandardEndScreen".
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.End)]
    public class ApiTaskCommandsFooter : ApiTaskCommand
    {
        public ApiTaskCommandsFooter()
        {
            CommandType = CommandType.End;
        }

        [JsonProperty("isStandardEndScreen")]
        public bool IsStandardEndScreen { get; set; }
    }
}
