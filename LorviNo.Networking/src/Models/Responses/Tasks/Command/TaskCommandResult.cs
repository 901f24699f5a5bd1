/*
 * Result payloads: TaskCommandResult holds a position, a location id and answers, while
 * TrainingCommandResult holds answers only.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public class TaskCommandResult
    {
        public TaskCommandResult()
        {
            // Starting with an empty list lets callers add answers without a null check.
            Answers = new List<AnswerItem>();
        }
        [JsonProperty("latitude")]
        public double Latitude { get; set; }
        [JsonProperty("longitude")]
        public double Longitude { get; set; }
        [JsonProperty("locationId")]
        public int LocationId { get; set; }
        [JsonProperty("answers")]
        public List<AnswerItem> Answers { get; set; }
    }

    public class TrainingCommandResult
    {
        public TrainingCommandResult(IEnumerable<AnswerItem> answers)
        {
            // Copies the given answers into a new list, so later changes to the source list do not
            // reach it; a null argument throws ArgumentNullException.
            Answers = new List<AnswerItem>(answers);
        }

        [JsonProperty("answers")]
        public List<AnswerItem> Answers { get; set; }
    }
}
