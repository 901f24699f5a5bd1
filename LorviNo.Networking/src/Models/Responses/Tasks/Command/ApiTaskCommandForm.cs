/*
 * Form command whose fields arrive as ApiTaskGroupItem entries under "formFields", and each entry
 * is itself a full command model.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Form)]
    public class ApiTaskCommandForm : ApiTaskCommand
    {
        public ApiTaskCommandForm()
        {
            CommandType = CommandType.Form;
        }

        [JsonProperty("formFields")]
        public List<ApiTaskGroupItem> FormFields { get; set; }
    }
}
