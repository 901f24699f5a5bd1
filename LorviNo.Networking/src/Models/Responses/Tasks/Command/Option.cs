/*
 * One selectable option with label text, a backend id, a mobile id, an assigned command id, a
 * mapping value, a sort order and a checked flag.
 */
using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public class Option
    {
        [JsonProperty("commandMobileId")]
        public string MobileId { get; set; }
        [JsonProperty("label")]
        public string Text { get; set; }
        /// <summary>
        /// The same label under the name the stored options use.
        /// </summary>
        [JsonIgnore]
        public string Label
        {
            get => Text;
            set => Text = value;
        }
        [JsonProperty("assignedCommandId")]
        public int? AssignedCommandId { get; set; }
        [JsonProperty("id")]
        public int BackendId { get; set; }
        [JsonProperty("mappingValue")]
        public string MappingValue { get; set; }
        [JsonProperty("order")]
        public int Order { get; set; }
        /// <summary>
        /// JsonIgnore keeps IsChecked out of JSON; ApiOptionsCommand.Initialized sets it by
        /// comparing the command's Answer with BackendId.
        /// </summary>
        [JsonIgnore]
        public bool IsChecked { get; set; }

    }
}
