using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public class AnswerItem
    {
        /// <summary>
        /// Used from server side.
        /// </summary>
        [JsonProperty("commandId")]
        public int CommandId { get; set; }

        /// <summary>
        /// Used from server side.
        /// </summary>
        [JsonProperty("taskId")]
        public int TaskId { get; set; }

        /// <summary>
        /// Used from server side.
        /// </summary>    
        [JsonProperty("commandGroupId")]
        public int CommandGroupId { get; set; }

        /// <summary>
        /// Used from server side.
        /// </summary>  
        [JsonProperty("commandMobileId")]
        public string CommandMobileId { get; set; }

        /// <summary>
        /// Used from server side to retrieve the Question.
        /// </summary>
        [JsonProperty("parentCommandId")]
        public int? ParentCommandId { get; set; }

        /// <summary>
        /// Holds the command type as a raw int instead of the CommandType enum.
        /// </summary>
        [JsonProperty("type")]
        public int Type { get; set; }

        [JsonProperty("answer")]
        public string Answer { get; set; }

        [JsonProperty("additionalComment")]
        public string AdditionalComment { get; set; }


        /// <summary>
        /// Used from server side.
        /// </summary>
        [JsonProperty("duplicateCommandId")]
        public int? DuplicateCommandId { get; set; }

        /// <summary>
        /// Used from server side.
        /// </summary>
        [JsonProperty("duplicateSetId")]
        public int? DuplicateSetId { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value is written as false.
        /// </summary>
        [JsonProperty("executionForbidden")]
        public bool ExecutionForbidden { get; set; }
    }
}
