/*
 * Start command with no extra data; its constructor and its attribute both give it the Start type.
 */
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.Start)]
    public class ApiTaskCommandStart : ApiTaskCommand
    {
        public ApiTaskCommandStart()
        {
            CommandType = CommandType.Start;
        }
    }
}
