/*
 * Data holder for one fuel history entry of a task: its location and group, expiration, a
 * free-text time, description, name, and the fuel prices recorded.
 */
using System;
using System.Collections.Generic;

namespace LorviNo.Core.Models.Tasks.History
{
    public class TaskFuelHistory
    {
        public long Id { get; set; }

        public long LocationGroupId { get; set; }

        public FuelLocation Location { get; set; }

        public DateTimeOffset ExpirationDate { get; set; }

        public string TaskTime { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }

        public List<TaskFuelHistoryFuelItem> Fuels { get; set; }
    }
}
