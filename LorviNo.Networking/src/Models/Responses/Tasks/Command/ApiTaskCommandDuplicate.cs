/*
 * Command that lets another command or a command group be repeated, with lower and upper repeat
 * counts and a button label.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Duplicate)]
    public class ApiTaskCommandDuplicate : ApiTaskCommand
    {
        public ApiTaskCommandDuplicate()
        {
            CommandType = CommandType.Duplicate;
        }

        /// <summary>
        /// Nullable, so a missing or null target id stays null instead of becoming 0.
        /// </summary>
        [JsonProperty("duplicatedCommandId")]
        public int? DuplicatedCommandId { get; set; }
        [JsonProperty("duplicatedCommandGroupId")]
        public int? DuplicatedCommandGroupId { get; set; }
        [JsonProperty("minTimes")]
        public int MinTimes { get; set; }
        [JsonProperty("maxTimes")]
        public int MaxTimes { get; set; }
        /// <summary>
        /// DuplicatedItemName reads the JSON key "buttonName".
        /// </summary>
        [JsonProperty("buttonName")]
        public string DuplicatedItemName { get; set; }
        [JsonProperty("maxDuplicationPerLocationProvidedByCommand")]
        public int? MaxDuplicationPerLocationProvidedByCommand { get; set; }
    }
}
