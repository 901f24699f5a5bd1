/*
 * Maps the backend `TaskCommandStart` type to a step that adds no behaviour of its own beyond
 * `TaskCommand`.
 */
using MvvmCross.Commands;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.Utils;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.TaskCommandStart)]
    public class TaskCommandStart : TaskCommand
    {
        public TaskCommandStart()
        {
        }
    }
}
