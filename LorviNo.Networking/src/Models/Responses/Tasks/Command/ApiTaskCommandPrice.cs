/*
 * Price command with the option handling of ApiOptionsCommand and its own Label, separate from
 * each Option's Label.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Price)]
    public class ApiTaskCommandPrice : ApiOptionsCommand
    {
        [JsonProperty("label")]
        public string Label { get; set; }

        public ApiTaskCommandPrice()
        {
            CommandType = CommandType.Price;
        }
    }
}
