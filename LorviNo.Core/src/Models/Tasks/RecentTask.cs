/*
 * Bindable record of a recent task for display: its name, competitor id, address, completion date
 * as text, task type, and accepted and not-yet-rated flags.
 */
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Base;

namespace LorviNo.Core.Models.Tasks
{
    public class RecentTask : BindableObject
    {
        public string TaskName { get; set; }

        public string CompetitorId { get; set; }

        public string Address { get; set; }

        public string CompletedDate { get; set; }

        public TaskType TaskType { get; set; }

        public bool WasAccepted { get; set; }

        public bool NotRatedYet { get; set; }
    }
}
