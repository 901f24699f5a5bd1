/*
 * Training video command with two video strings and a video URL; VideoUrl reads the key
 * "urlToVideo".
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Training)]
    public class ApiTrainingWatchVideo : ApiTaskCommand
    {
        public ApiTrainingWatchVideo()
        {
            CommandType = CommandType.Training;
        }

        [JsonProperty("firstVideo")]
        public string FirstVideo { get; set; }
        [JsonProperty("secondVideo")]
        public string SecondVideo { get; set; }
        [JsonProperty("urlToVideo")]
        public string VideoUrl { get; set; }
    }
}
