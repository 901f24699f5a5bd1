/*
 * Rating command built on ApiOptionsCommand, adding a ButtonType read from the key "buttonType".
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Rate)]
    public class ApiTaskCommandRate : ApiOptionsCommand
    {
        public ApiTaskCommandRate()
        {
            CommandType = CommandType.Rate;
        }

        [JsonProperty("buttonType")]
        public ButtonType ButtonType { get; set; }
    }
}
