/*
 * Named group of fuel history entries for grouped list display. Both properties are set only by
 * the constructor.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LorviNo.Core.Models.Tasks.History
{
    public class TaskFuelHistoryGroup
    {
        public string Name { get; private set; }

        public ObservableCollection<TaskFuelHistory> Fuels { get; private set; }

        public TaskFuelHistoryGroup(string name, IEnumerable<TaskFuelHistory> fuels)
        {
            Name = name;
            // Copies the sequence into a new collection. A null sequence makes the
            // ObservableCollection constructor throw.
            Fuels = new ObservableCollection<TaskFuelHistory>(fuels);
        }
    }
}
