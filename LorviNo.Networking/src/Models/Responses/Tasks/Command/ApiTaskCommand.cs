/*
 * Common base for all command models, holding the fields every command kind shares. Its virtual
 * Initialized hook does nothing here; ApiOptionsCommand overrides it to post-process the loaded
 * data.
 */
using System;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public class ApiTaskCommand
    {
        /// <summary>
        /// BackendId reads the JSON key "id", while MobileId reads "commandMobileId"; the two are
        /// separate identifiers.
        /// </summary>
        [JsonProperty("id")]
        public int BackendId { get; set; }
        /// <summary>
        /// CommandType has no JSON attribute, and subclass constructors set it; a deserializer
        /// binding a matching key by name would overwrite that value.
        /// </summary>
        public CommandType CommandType { get; set; }
        public bool IsInnerGroup { get; set; }
        public bool IsGroupCommand { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("commentField")]
        public string CommentField { get; set; }
        public string Subtitle { get; set; }
        public bool IsDuplicatedCommand { get; set; }
        [JsonProperty("isCompleted")]
        public bool IsCompleted { get; set; }
        [JsonProperty("answer")]
        public string Answer { get; set; }
        [JsonProperty("isUploaded")]
        public bool IsUploaded { get; set; }
        [JsonProperty("isOptional")]
        public bool IsOptional { get; set; }
        [JsonProperty("lastEditDate")]
        public DateTimeOffset LastEditDate { get; set; }
        [JsonProperty("commandMobileId")]
        public string MobileId { get; set; }

        /// <summary>
        /// This should run after the properties are filled, because the ApiOptionsCommand override
        /// reads Options and Answer.
        /// </summary>
        public virtual void Initialized()
        {
        }
    }
}
