/*
 * Form field models. ApiTaskGroupItem is a full command model plus a field id, a field type and a
 * list of details. Each FormGroupDetail describes one input with its texts, limits and options.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public class ApiTaskGroupItem : ApiTaskCommand
    {
        [JsonProperty("formFieldId")]
        public int FormFieldId { get; set; }
        /// <summary>
        /// Type uses FormItemCommandType, an enum separate from the inherited CommandType, and
        /// reads the JSON key "type".
        /// </summary>
        [JsonProperty("type")]
        public LorviNo.Core.Data.Models.FormItemCommandType Type { get; set; }
        [JsonProperty("details")]
        public List<FormGroupDetail> Details { get; set; }
    }

    public class FormGroupDetail
    {
        [JsonProperty("inputTemplateId")]
        public string InputTemplateId { get; set; }
        [JsonProperty("inputType")]
        public string InputType { get; set; }
        [JsonProperty("inputId")]
        public string InputId { get; set; }
        [JsonProperty("inputName")]
        public string InputName { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("placeholder")]
        public string Placeholder { get; set; }
        [JsonProperty("maxLength")]
        public int MaxLength { get; set; }
        [JsonProperty("required")]
        public bool Required { get; set; }
        [JsonProperty("value")]
        public string Value { get; set; }
        /// <summary>
        /// MaxValue and the nullable flags stay null when their keys are absent, so "not given"
        /// stays distinct from 0 or false; MaxLength, an int, becomes 0 instead.
        /// </summary>
        [JsonProperty("maxValue")]
        public int? MaxValue { get; set; }
        [JsonProperty("canAddOptions")]
        public bool? CanAddOptions { get; set; }
        [JsonProperty("hasOnlyOneProcessPath")]
        public bool? HasOnlyOneProcessPath { get; set; }
        [JsonProperty("options")]
        public List<Option> Options { get; set; }
    }
}
