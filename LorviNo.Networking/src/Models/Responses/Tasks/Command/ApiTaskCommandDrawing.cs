/*
 * Drawing command stored through the inherited Files list; ButtonTitle reads the JSON key
 * "buttonLabel", not "buttonTitle".
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Draw)]
    public class ApiTaskCommandDrawing : ApiTaskCommandFile
    {
        public ApiTaskCommandDrawing()
        {
            CommandType = CommandType.Draw;
        }

        [JsonProperty("buttonLabel")]
        public string ButtonTitle { get; set; }
    }
}
