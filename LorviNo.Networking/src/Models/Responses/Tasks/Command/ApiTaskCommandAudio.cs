/*
 * Audio command built on the file command, so recordings travel in the inherited Files list; it
 * adds length limits and a stream path.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Audio)]
    public class ApiTaskCommandAudio : ApiTaskCommandFile
    {
        public ApiTaskCommandAudio()
        {
            CommandType = CommandType.Audio;
        }

        [JsonProperty("minLength")]
        public int MinLength { get; set; }
        [JsonProperty("maxLength")]
        public int MaxLength { get; set; }
        [JsonProperty("streamPath")]
        public string StreamPath { get; set; }
    }
}
