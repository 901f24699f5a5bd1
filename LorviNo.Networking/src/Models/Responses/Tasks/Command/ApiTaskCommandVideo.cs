/*
 * Video command stored through the inherited Files list, with integer length limits and a stream
 * path, the same extras as the audio command.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Video)]
    public class ApiTaskCommandVideo : ApiTaskCommandFile
    {
        public ApiTaskCommandVideo()
        {
            CommandType = CommandType.Video;
        }

        [JsonProperty("minLength")]
        public int MinLength { get; set; }
        [JsonProperty("maxLength")]
        public int MaxLength { get; set; }
        [JsonProperty("streamPath")]
        public string StreamPath { get; set; }
    }
}
