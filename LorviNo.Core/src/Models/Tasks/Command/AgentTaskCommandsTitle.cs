/*
 * Title row for an agent task that holds the task text, the experience title and the cash reward.
 * The start command is rebuilt from this object on each read, and JsonIgnore keeps it out of
 * serialized data.
 */
using MvvmCross.Commands;
using Newtonsoft.Json;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Resources;


namespace LorviNo.Core.Models.Tasks.Command
{
    public class AgentTaskCommandsTitle : TaskCommandsTitle
    {
        public AgentTaskCommandsTitle()
        {
            OptionType = OptionType.CommandTitle;
        }

        /// <summary>
        /// True only when the cash reward is exactly zero.
        /// </summary>
        public bool IsExpOnly => CashReward == decimal.Zero;

        public string TaskText { get; set; }

        public string ExpRewardTitle { get; set; }

        public decimal CashReward { get; set; }

        public bool IsTrainingNeeded => TaskState == TaskState.TrainingNeeded;

        [JsonIgnore]
        public IMvxCommand StartTaskCommand =>
            new RequestTaskStateChangeCommandBuilder(this).BuildCommand();
    }
}
