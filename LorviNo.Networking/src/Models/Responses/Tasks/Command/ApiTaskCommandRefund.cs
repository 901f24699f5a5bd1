/*
 * Refund command carrying integer lower and upper amount limits; each is zero when its key is
 * missing.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Refund)]
    public class ApiTaskCommandRefund : ApiTaskCommand
    {
        public ApiTaskCommandRefund()
        {
            CommandType = CommandType.Refund;
        }

        [JsonProperty("minAmount")]
        public int MinAmount { get; set; }
        [JsonProperty("maxAmount")]
        public int MaxAmount { get; set; }
    }
}
