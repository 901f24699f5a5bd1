/*
 * Prize command with a prize type, an amount, a comparison value and a threshold, plus an AddPrize
 * flag. Each is bound to the JSON key named in its attribute.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.AddPrize)]
    public class ApiTaskCommandAddPrize : ApiTaskCommand
    {
        public ApiTaskCommandAddPrize()
        {
            CommandType = CommandType.AddPrize;
        }

        [JsonProperty("type")]
        public PrizeType Type { get; set; }
        [JsonProperty("value")]
        public decimal Value { get; set; }
        [JsonProperty("comparison")]
        public decimal Comparison { get; set; }
        [JsonProperty("valueToCompare")]
        public decimal ValueToCompare { get; set; }
        [JsonProperty("addPrize")]
        public bool AddPrize { get; set; }
    }
}
