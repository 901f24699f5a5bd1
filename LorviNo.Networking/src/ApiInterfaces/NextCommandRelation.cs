/*
 * Maps three JSON fields, a string and two nullable integers; TaskCommandsConverter reads one of
 * these from each nextCommandRelation entry.
 */
using Newtonsoft.Json;
using LorviNo.Networking.Models;

namespace LorviNo.Networking.ApiInterfaces
{
    public class NextCommandRelation
    {
        [JsonProperty("commandMobileId")]
        public string MobileId { get; set; }

        [JsonProperty("optionId")]
        public int? OptionId { get; set; }

        [JsonProperty("nextCommandId")]
        public int? NextCommandId { get; set; }
    }
}
