/*
 * Link command holding a title and the link as plain strings, read from the keys "linkTitle" and
 * "link".
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.LinkExternal)]
    public class ApiTaskCommandExternalLink : ApiTaskCommand
    {
        public ApiTaskCommandExternalLink()
        {
            CommandType = CommandType.LinkExternal;
        }

        [JsonProperty("linkTitle")]
        public string LinkTitle { get; set; }
        [JsonProperty("link")]
        public string Link { get; set; }
    }
}
