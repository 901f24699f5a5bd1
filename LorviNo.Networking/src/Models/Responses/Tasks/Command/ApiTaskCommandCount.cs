/*
 * Count command with the option handling of ApiOptionsCommand, integer bounds and a current value;
 * each integer is zero when its key is missing.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Count)]
    public class ApiTaskCommandCount : ApiOptionsCommand
    {
        public ApiTaskCommandCount()
        {
            CommandType = CommandType.Count;
        }

        [JsonProperty("minFieldValue")]
        public int MinFieldValue { get; set; }
        [JsonProperty("maxFieldValue")]
        public int MaxFieldValue { get; set; }
        [JsonProperty("value")]
        public int Value { get; set; }
    }
}
