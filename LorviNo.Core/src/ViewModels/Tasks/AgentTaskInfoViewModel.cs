/*
 * Fills the agent variant of the task info header by overriding the base class's header factory,
 * copying id, title, rewards, selected location state and needed training from an AgentTaskLight
 * into a TaskCommandAgentTitle.
 */
using System;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Services.Tasks;

namespace LorviNo.Core.ViewModels.Tasks
{
    /// <summary>
    /// Builds the agent variant of the task info header.
    /// </summary>
    public class AgentTaskInfoViewModel : TaskInfoViewModel<AgentTaskLight>
    {
        public AgentTaskInfoViewModel(ICommandsService commandsService) : base(commandsService)
        {
        }

        protected override TaskCommandsTitle CreateHeader(AgentTaskLight taskModelLight)
        {
            // ContainingTask holds the source task only through a weak reference, so the header
            // does not keep that task alive by itself.
            return new TaskCommandAgentTitle
            {
                TaskId = taskModelLight.Id,
                TaskText = taskModelLight.Title,
                CashReward = taskModelLight.CashReward,
                ExpRewardTitle = taskModelLight.ExpRewardTitle,
                TaskState = taskModelLight.SelectedLocationTaskState,
                TrainingNeededId = taskModelLight.TrainingNeededId,
                ContainingTask = new WeakReference<TaskModelLight>(taskModelLight)
            };
        }
    }
}
