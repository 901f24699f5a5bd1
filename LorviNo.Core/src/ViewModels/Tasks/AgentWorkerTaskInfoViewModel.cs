/*
 * Builds the header for the agent worker task list by copying each light task model's id, title,
 * type, selected-location state and training id into an agent worker title.
 */
using System;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Extensions;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Services.Tasks;

namespace LorviNo.Core.ViewModels.Tasks
{
    /// <summary>
    /// Task info for the agent list, with a header built from a light task model.
    /// </summary>
    public class AgentWorkerTaskInfoViewModel : TaskInfoViewModel<TaskModelLight>
    {
        public AgentWorkerTaskInfoViewModel(ICommandsService commandsService) : base(commandsService)
        {
        }

        /// <summary>
        /// The title starts expanded only for cyclical tasks, and it holds its task only through a
        /// weak reference, so the header does not keep the model alive.
        /// </summary>
        protected override TaskCommandsTitle CreateHeader(TaskModelLight taskModelLight)
        {
            // Create title here
            var title = new TaskCommandAgentWorkerTitle()
            {
                TaskId = taskModelLight.Id,
                Title = taskModelLight.Title,
                TaskType = taskModelLight.TaskType,
                TaskState = taskModelLight.SelectedLocationTaskState,
                TrainingNeededId = taskModelLight.TrainingNeededId,
                IsExpanded = taskModelLight.IsCyclical,
                ContainingTask = new WeakReference<TaskModelLight>(taskModelLight)
            };

            return title;
        }
    }
}
