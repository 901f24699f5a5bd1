using System;

namespace LorviNo.Core.Data.Filters
{
    /// <summary>
    /// How the task list is ordered. Newest is the default order.
    /// </summary>
    public enum TaskOrder
    {
        Newest,
        ShortestTime,
        LongestTime,
        Alphabetical
    }

    /// <summary>
    /// The user's filters of the task list; dirty when they differ from the defaults, and
    /// OnChanged is raised on every change.
    /// </summary>
    public class TasksFilters
    {
        private TaskOrder _order;

        public event Action OnChanged;

        public TaskOrder Order
        {
            get => _order;
            set
            {
                if (_order == value)
                {
                    return;
                }

                _order = value;
                OnChanged?.Invoke();
            }
        }

        public bool IsDirty => Order != TaskOrder.Newest;
    }
}
