/*
 * Base for file commands such as photo, audio, video and drawing; it adds only a Files list bound
 * by name.
 */
using System.Collections.Generic;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public class ApiTaskCommandFile : ApiTaskCommand
    {
        public List<ApiFile> Files { get; set; }
    }
}
