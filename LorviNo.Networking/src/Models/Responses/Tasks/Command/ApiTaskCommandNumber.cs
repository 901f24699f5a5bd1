/*
 * Number command with BigInteger bounds, so limits beyond the range of long fit. It also holds a
 * segment id, a comment-field flag and an IsPesel flag.
 */
using System.Numerics;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Number)]
    public class ApiTaskCommandNumber : ApiTaskCommand
    {
        public ApiTaskCommandNumber()
        {
            CommandType = CommandType.Number;
        }

        [JsonProperty("minFieldValue")]
        public BigInteger MinFieldValue { get; set; }
        [JsonProperty("maxFieldValue")]
        public BigInteger MaxFieldValue { get; set; }
        /// <summary>
        /// NullValueHandling.Ignore skips a JSON null on reading, so HaccpSegmentId keeps
        /// BigInteger.Zero rather than failing to take null into a non-nullable type.
        /// </summary>
        [JsonProperty("haccpSegmentId", NullValueHandling = NullValueHandling.Ignore)]
        public BigInteger HaccpSegmentId { get; set; }
        [JsonProperty("hasCommentField")]
        public bool HasCommentField { get; set; }
        [JsonProperty("isPesel")]
        public bool IsPesel { get; set; }
    }
}
