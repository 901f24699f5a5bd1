/*
 * Date command carrying lower and upper bounds, flags for checking the hour and the date, and the
 * chosen date.
 */
using System;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Date)]
    public class ApiTaskCommandDate : ApiTaskCommand
    {
        public ApiTaskCommandDate()
        {
            CommandType = CommandType.Date;
        }

        /// <summary>
        /// DateTimeOffset is a value type, so a missing key leaves default(DateTimeOffset) rather
        /// than null.
        /// </summary>
        [JsonProperty("dateMin")]
        public DateTimeOffset DateMin { get; set; }
        [JsonProperty("dateMax")]
        public DateTimeOffset DateMax { get; set; }
        [JsonProperty("checkHour")]
        public bool CheckHour { get; set; }
        [JsonProperty("checkDate")]
        public bool CheckDate { get; set; }
        [JsonProperty("date")]
        public DateTimeOffset Date { get; set; }
    }
}
