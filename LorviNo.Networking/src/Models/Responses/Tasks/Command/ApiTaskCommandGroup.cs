/*
 * Subprocess command that also holds form fields: it has the selected subprocess and nested
 * commands from its base, plus its own formFields list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Subprocess)]
    public class ApiTaskCommandGroup : ApiTaskSubprocessCommand
    {
        public ApiTaskCommandGroup()
        {
            CommandType = CommandType.Subprocess;
        }

        [JsonProperty("formFields")]
        public List<ApiTaskGroupItem> FormFields { get; set; }
    }
}
