/*
 * Abstract base for commands holding nested subprocess commands, with a nullable id for the
 * selected subprocess.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public abstract class ApiTaskSubprocessCommand : ApiTaskCommand
    {
        [JsonProperty("selectedSubprocessId")]
        public int? SelectedSubprocessId { get; set; }
        [JsonProperty("subprocessCommands")]
        public List<TaskCommandResponse> SubprocessCommands { get; set; }
    }
}
