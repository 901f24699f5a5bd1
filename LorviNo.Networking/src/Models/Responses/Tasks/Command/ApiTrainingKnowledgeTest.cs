/*
 * Knowledge test command holding its questions as TestQuestionItem entries, each with up to five
 * answers that carry a correctness flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.KnowledgeTest)]
    public class ApiTrainingKnowledgeTest : ApiTaskCommand
    {
        public ApiTrainingKnowledgeTest()
        {
            CommandType = CommandType.KnowledgeTest;
        }

        [JsonProperty("questions")]
        public List<TestQuestionItem> Questions { get; set; }
    }
}
