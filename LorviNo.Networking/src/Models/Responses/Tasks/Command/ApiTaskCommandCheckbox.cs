/*
 * Checkbox command; its options, their ordering and their checked flags all come unchanged from
 * ApiOptionsCommand.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Checkbox)]
    public class ApiTaskCommandCheckbox : ApiOptionsCommand
    {
        public ApiTaskCommandCheckbox()
        {
            CommandType = CommandType.Checkbox;
        }
    }
}
