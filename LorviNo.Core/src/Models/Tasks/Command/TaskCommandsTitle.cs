/*
 * Title command shown at the head of a task, exposing task state, loading state and the task's
 * description and cycles for binding. Setters raise change notifications for the properties
 * derived from them, and description and cycle values are read on demand from ContainingTask,
 * falling back to empty results when it is null or TryGetTarget fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Newtonsoft.Json;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Models.Tasks.Command
{
    public abstract class TaskCommandsTitle : BaseTaskCommand
    {
        private TaskState _taskState;

        private bool _isLoading;
        
        private TaskModelLight _currentTask;
        
        public TaskState TaskState
        {
            get => _taskState;
            set
            {
                // Unchanged values raise no notifications; a change also refreshes
                // InfoButtonString, CurrentTask and StartButtonVisible.
                if (value == _taskState)
                {
                    return;
                }

                _taskState = value;
                OnPropertyChanged(nameof(TaskState));
                OnPropertyChanged(nameof(InfoButtonString));
                OnPropertyChanged(nameof(CurrentTask));
                OnPropertyChanged(nameof(StartButtonVisible));
            }
        }
        
        public bool StartButtonVisible
        {
            get { return TaskState != TaskState.InProgress; }
        }
        
        public override bool IsExpandableCommand => false;
       
        [JsonIgnore]
        public ICommand NavigateCommand => new NavigateCommandBuilder(ContainingTask).BuildCommand();

        public string InfoButtonString
        {
            get
            {
                // The button text is blanked while loading, otherwise it is the localized Next
                // string.
                if(_isLoading)
                    return string.Empty;

                return UserInterface.Next;
            }
        }
        
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
                OnPropertyChanged(nameof(InfoButtonString));
            }
        }
        
        public TaskModelLight CurrentTask
        {
            get => _currentTask;
            set
            {
                // Notifies on every assignment, including the same value, and also refreshes
                // TaskState and Description.
                _currentTask = value;
                OnPropertyChanged(nameof(CurrentTask));
                OnPropertyChanged(nameof(TaskState));
                OnPropertyChanged(nameof(Description));
            }
        }
        
        public string Title { get; set; }

        public string Description
        {
            get => GetDescription();
        }

        public bool HasDescription
        {
            get => !string.IsNullOrEmpty(Description);
        }

        public bool HasCycles
        {
            get => GetHasCycles();
        }

        public IEnumerable<TaskCycle> Cycles
        {
            get => GetCycles();
        }

        public int? TrainingNeededId { get; set; }
        
        private string GetDescription()
        {
            if (ContainingTask is null)
            {
                return string.Empty;
            }

            // A failed TryGetTarget is treated like a missing task.
            return ContainingTask.TryGetTarget(out TaskModelLight task)
                ? task.MappedTitleDescription
                : string.Empty;
        }

        private bool GetHasCycles()
        {
            if (ContainingTask is null)
            {
                return false;
            }

            return ContainingTask.TryGetTarget(out TaskModelLight task)
                   && task.IsCyclical;
        }

        private IEnumerable<TaskCycle> GetCycles()
        {
            if (ContainingTask is null)
            {
                return Enumerable.Empty<TaskCycle>();
            }

            if (ContainingTask.TryGetTarget(out TaskModelLight task))
            {
                // The task's own list is returned and its items are updated in place on each read,
                // so Order and the flags reflect the clock at that moment.
                List<TaskCycle> cycles = task.Cycles;
                    
                for (int i = 0; i < cycles.Count; i++)
                {
                    // Order is the 1-based list position.
                    cycles[i].Order = i + 1;
                    // A cycle is current only when now lies strictly between its start and end in
                    // local time; at 11:00, a 08:00-10:00 cycle is finished and a 12:00-14:00
                    // cycle is neither current nor finished.
                    cycles[i].IsCurrent = cycles[i].StartHour.LocalDateTime < DateTime.Now
                                          && DateTime.Now < cycles[i].EndHour.LocalDateTime;
                    
                    cycles[i].IsFinished = cycles[i].EndHour.LocalDateTime < DateTime.Now;
                }

                return cycles;
            }

            return Enumerable.Empty<TaskCycle>();
        }
    }
}
