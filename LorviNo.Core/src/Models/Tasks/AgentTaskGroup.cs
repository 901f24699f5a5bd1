/*
 * View-model group of task list entries with a name, an expandable state, per-kind counters and
 * texts for its empty or error section. The constructor fills Tasks through AddTasks, which runs
 * on the main thread via the MvvmCross dispatcher. It then recomputes the started, total and
 * cyclic counters from the batch it was given. Setters of bindable properties notify for
 * themselves and for the computed flags that depend on them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Base;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Models.Tasks
{
    public class AgentTaskGroup : BindableObject
    {
        private bool _isExpanded;
        private int _startedCount;
        private bool _startedCountVisible;
        private int _allCount;
        private int _priorityCount;
        private int _cyclicCount;
        private int _normalCount;
        private int _infoCount;
        private bool _isHistorical;

        public string Name { get; private set; }

        public int Id { get; set; }

        public Action NoTasksAction { get; set; }

        public ObservableCollection<TaskModelLight> Tasks { get; private set; }

        /// <summary>
        /// A new guarded command is built on every read; it runs NoTasksAction when one is set and
        /// does nothing otherwise.
        /// </summary>
        public ICommand NoTasksCommand => new MvxExceptionGuardedCommand(() => { NoTasksAction?.Invoke(); });

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    OnPropertyChanged(nameof(IsExpanded));
                    // ShowNoTasks is derived from this value, so its notification is raised too.
                    OnPropertyChanged(nameof(ShowNoTasks));
                }
            }
        }

        public bool NoTasks { get; set; }

        /// <summary>
        /// Computed at each read; NoTasks and IsError raise no change notification of their own.
        /// </summary>
        public bool ShowNoTasksAdds => NoTasks && !IsError;

        public bool IsError { get; set; }

        public bool IsFirst { get; set; }

        public string EndDate { get; set; }

        public string EndText { get; set; }

        public bool ShowNoTasks => NoTasks && IsExpanded;

        public int StartedCount
        {
            get => _startedCount;
            set
            {
                // Equal values return early so bindings are not notified needlessly; the other
                // counters follow the same pattern.
                if (_startedCount == value)
                {
                    return;
                }

                _startedCount = value;
                OnPropertyChanged(nameof(StartedCount));
            }
        }

        public bool StartedCountVisible
        {
            get => _startedCountVisible;
            set
            {
                if (_startedCountVisible == value)
                {
                    return;
                }

                _startedCountVisible = value;
                OnPropertyChanged(nameof(StartedCountVisible));
            }
        }

        public int AllCount
        {
            get => _allCount;
            set
            {
                if (_allCount == value)
                {
                    return;
                }

                _allCount = value;
                OnPropertyChanged(nameof(AllCount));
            }
        }

        public int PriorityCount
        {
            get => _priorityCount;
            set
            {
                if (_priorityCount == value)
                {
                    return;
                }

                _priorityCount = value;
                OnPropertyChanged(nameof(PriorityCount));
                // HasPriority is derived from this count, so it is notified alongside; the cyclic,
                // normal and info counts do the same for their Has flags.
                OnPropertyChanged(nameof(HasPriority));
            }
        }

        public int CyclicCount
        {
            get => _cyclicCount;
            set
            {
                if (_cyclicCount == value)
                {
                    return;
                }

                _cyclicCount = value;
                OnPropertyChanged(nameof(CyclicCount));
                OnPropertyChanged(nameof(HasCyclic));
            }
        }

        public int NormalCount
        {
            get => _normalCount;
            set
            {
                if (_normalCount == value)
                {
                    return;
                }

                _normalCount = value;
                OnPropertyChanged(nameof(NormalCount));
                OnPropertyChanged(nameof(HasNormal));
            }
        }

        public int InfoCount
        {
            get => _infoCount;
            set
            {
                if (_infoCount == value)
                {
                    return;
                }

                _infoCount = value;
                OnPropertyChanged(nameof(InfoCount));
                OnPropertyChanged(nameof(HasInfo));
            }
        }

        public string NoTaskLabel => UserInterface.AgentList_NoTaskQuestion;
        public string NoTaskClickHere => UserInterface.AgentList_ClickHere;
        /// <summary>
        /// With IsError set, the section shows the connection-error texts; otherwise it shows the
        /// no-tasks texts.
        /// </summary>
        public string SectionErrorTitle => IsError ?
            UserInterface.Corona_InternetConnectionError_Section_Title :
            UserInterface.Corona_NoTasksTitle;

        public string SectionErrorMessage1 => IsError ?
            UserInterface.Corona_InternetConnectionError_Section_Message1 :
            UserInterface.Corona_NoTasksDesc1;
        public string SectionErrorMessage2 => IsError ?
            UserInterface.Corona_InternetConnectionError_Section_Message2 :
            UserInterface.Corona_NoTasksDesc2;

        public bool HasPriority => PriorityCount > 0;
        public bool HasCyclic => CyclicCount > 0;
        public bool HasNormal => NormalCount > 0;
        public bool HasInfo => InfoCount > 0;

        public bool IsHistorical
        {
            get => _isHistorical;
            set
            {
                if (_isHistorical == value)
                {
                    return;
                }

                _isHistorical = value;
                OnPropertyChanged(nameof(IsHistorical));
            }
        }

        public AgentTaskGroup(string name, IEnumerable<TaskModelLight> tasks, bool isHistorical = false)
        {
            Name = name;
            // Set before AddTasks because the dispatched work reads IsHistorical to choose how it
            // counts.
            IsHistorical = isHistorical;
            Tasks = new ObservableCollection<TaskModelLight>();
            // The returned Task is not awaited, so the collection and counters may still be empty
            // when the constructor returns.
            AddTasks(tasks);
        }

        public Task AddTasks(IEnumerable<TaskModelLight> tasks)
        {
            // Adding to the bound ObservableCollection and setting the counters is marshalled to
            // the main thread; the returned Task completes when that work has run.
            return Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>().ExecuteOnMainThreadAsync(() =>
            {
                // tasks is enumerated here and again for each Any and Count below, so a lazily
                // produced sequence is evaluated several times.
                foreach (var task in tasks)
                {
                    Tasks.Add(task);
                }

                // Counts come from this batch alone, not from the whole Tasks collection, so a
                // later call replaces them. Live groups always show the started count; historical
                // ones show it only when the batch is non-empty.
                StartedCountVisible = !IsHistorical || tasks.Any();
                // Historical groups count every task as started, live ones only those in progress:
                // for 5 tasks with 2 in progress, a live group shows 2 and a historical group
                // shows 5.
                StartedCount = IsHistorical ?
                    tasks.Count() :
                    tasks.Count(t => t.IsInProgress);

                AllCount = tasks.Count();
                // Cyclical tasks count in a historical group whether finished or not; in a live
                // group, finished cyclical ones are left out.
                CyclicCount = tasks.Count(t => t.IsCyclical && (IsHistorical || !t.IsFinished));
            }, true);
        }
    }
}
