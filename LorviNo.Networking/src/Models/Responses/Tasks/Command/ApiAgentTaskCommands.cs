/*
 * Two header models for task command lists. Each constructor marks its object as a Start command.
 * The first adds reward and training fields, and the second adds task type, title and state.
 */
using Refit;
using LorviNo.Networking.Models.Requests;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public class ApiAgentTaskCommandsTitle : ApiTaskCommand
    {
        public ApiAgentTaskCommandsTitle()
        {
            CommandType = LorviNo.Core.Data.Models.CommandType.Start;
        }

        /// <summary>
        /// True only when CashReward is exactly zero, so 0 and 0.00 both count; any other amount,
        /// negative included, gives false.
        /// </summary>
        public bool IsExpOnly => CashReward == 0;
        public string TaskText { get; set; }
        public string ExpRewardTitle { get; set; }
        public decimal CashReward { get; set; }

        public int NeededTrainingLight { get; set; }
    }

    public class ApiAgentWorkerTaskCommandsTitle : ApiTaskCommand
    {
        public ApiAgentWorkerTaskCommandsTitle()
        {
            CommandType = LorviNo.Core.Data.Models.CommandType.Start;
        }

        public LorviNo.Core.Data.Models.TaskType TaskType { get; set; }
        public string Title { get; set; }
        public LorviNo.Core.Data.Models.TaskState TaskState { get; set; }
        public int NeededTrainingLight { get; set; }
    }
}
