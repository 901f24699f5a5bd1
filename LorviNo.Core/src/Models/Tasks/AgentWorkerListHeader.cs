namespace LorviNo.Core.Models.Tasks
{
    /// <summary>
    /// A helper class to group <see cref="AgentTaskLight"/>s by state, ready, accepted etc.
    /// </summary>
    public class AgentWorkerListHeader : TaskModelLight
    {
        /// <summary>
        /// Acts as a list row carrying only a title, so headers and tasks can share one collection.
        /// </summary>
        public AgentWorkerListHeader(string title)
        {
            this.Title = title;
        }
    }
}
