/*
 * Shapes one photo record from camelCase JSON keys: the photo's id, link and date, the agent's
 * login and name, and the task, command and location the photo belongs to.
 */
using System;
using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Responses.Tasks
{
    public class RatePhotoResponse
    {
        /// <summary>
        /// The JSON keys photoId and taskId map to properties spelled PhotoID and TaskID.
        /// </summary>
        [JsonProperty("photoId")]
        public long PhotoID { get; set; }

        [JsonProperty("photoUrl")]
        public string PhotoUrl { get; set; }

        [JsonProperty("agentLogin")]
        public string AgentLogin { get; set; }

        [JsonProperty("locationName")]
        public string LocationName { get; set; }

        [JsonProperty("locationAddress")]
        public string LocationAddress { get; set; }

        [JsonProperty("taskId")]
        public long TaskID { get; set; }

        [JsonProperty("taskName")]
        public string TaskName { get; set; }

        [JsonProperty("commandTitle")]
        public string CommandTitle { get; set; }

        [JsonProperty("agentFirstName")]
        public string AgentFirstName { get; set; }

        [JsonProperty("agentLastName")]
        public string AgentLastName { get; set; }

        [JsonProperty("photoDate")]
        public DateTimeOffset PhotoDate { get; set; }
    }
}
