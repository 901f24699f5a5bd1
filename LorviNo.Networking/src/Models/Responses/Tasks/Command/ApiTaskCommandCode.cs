/*
 * Command whose only extra data is the string read from the JSON key "code", held in Code.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Code)]
    public class ApiTaskCommandCode : ApiTaskCommand
    {
        public ApiTaskCommandCode()
        {
            CommandType = CommandType.Code;
        }

        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
