/*
 * Training models: a read-text command holding one text, and the question and answer items that
 * the knowledge test uses.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.ReadText)]
    public class ApiTrainingReadText : ApiTaskCommand
    {
        public ApiTrainingReadText()
        {
            CommandType = CommandType.ReadText;
        }

        [JsonProperty("text")]
        public string Text { get; set; }
    }

    public class TestQuestionItem
    {
        /// <summary>
        /// MobileId has no JSON attribute, so it binds by its C# name, unlike QuestionId, which
        /// reads the key "id".
        /// </summary>
        public string MobileId { get; set; }
        [JsonProperty("id")]
        public int QuestionId { get; set; }
        [JsonProperty("question")]
        public string Question { get; set; }
        [JsonProperty("isMultiChoiceQuestion")]
        public bool IsMultiChoiceQuestion { get; set; }
        /// <summary>
        /// Answers sit in five fixed slots rather than a list, and a slot whose key is missing
        /// stays null.
        /// </summary>
        [JsonProperty("answer1")]
        public TestAnswerItem Answer1 { get; set; }
        [JsonProperty("answer2")]
        public TestAnswerItem Answer2 { get; set; }
        [JsonProperty("answer3")]
        public TestAnswerItem Answer3 { get; set; }
        [JsonProperty("answer4")]
        public TestAnswerItem Answer4 { get; set; }
        [JsonProperty("answer5")]
        public TestAnswerItem Answer5 { get; set; }

    }

    public class TestAnswerItem
    {
        public string MobileId { get; set; }
        [JsonProperty("answer")]
        public string Answer { get; set; }
        [JsonProperty("isCorrect")]
        public bool IsCorrect { get; set; }
    }
}
