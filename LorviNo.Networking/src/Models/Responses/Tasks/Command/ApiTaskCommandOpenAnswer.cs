/*
 * Open-question command with a hint, a free-text answer and a validation type.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.OpenQuestion)]
    public class ApiTaskCommandOpenAnswer : ApiTaskCommand
    {
        public ApiTaskCommandOpenAnswer()
        {
            CommandType = CommandType.OpenQuestion;
        }

        public string Hint { get; set; }

        /// <summary>
        /// This Answer hides the one on ApiTaskCommand, so code holding the object as
        /// ApiTaskCommand reads and writes the base property instead.
        /// </summary>
        [JsonProperty("answer")]
        public string Answer { get; set; }

        [JsonProperty("validationType")]
        public OpenAnswerValidationType ValidationType { get; set; }

        /// <summary>
        /// Regular, OnlyFirstname and AlphanumericUpperCase are aliases for the values 0, 1 and 3;
        /// one switch cannot list both names of a pair as cases.
        /// </summary>
        public enum OpenAnswerValidationType
        {
            None = 0,
            Name = 1,
            Number = 2,
            Regular = None,
            OnlyFirstname = Name,
            Document = 3,
            AlphanumericUpperCase = Document
        }
    }
}
