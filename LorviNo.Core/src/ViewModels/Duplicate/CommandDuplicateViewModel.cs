/*
 * Presents a duplicate task as one bindable list, made of a header, the task's duplicated items
 * and a footer, in that order. Prepare must run first: it builds the header and footer from the
 * parameter, assigns the task, subscribes to the task's item collection and fills the list. Items
 * the task adds later are inserted just before the footer, while removals only make the footer
 * re-check its add input. Message observers registered in the constructor react to completion,
 * delete, next, path-update and date-picker messages. Closing rechecks completion and publishes a
 * completed message when the task is done.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.Duplicate;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.TaskInfo;
using LorviNo.Core.Messenging.Observers.TaskInfo.Duplicate;
using LorviNo.Core.Models.Duplicate;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using ServicesLocation = LorviNo.Core.Services.ServicesLocation;

namespace LorviNo.Core.ViewModels.Duplicate
{
    public class CommandDuplicateViewModel : BaseApplicationMvxViewModel<TaskCommandDuplicate>
    {
        private DuplicateFooter _duplicateFooter;
        private DuplicateHeader _duplicateHeader;

        private TaskCommandDuplicate _taskCommandDuplicate;
        private bool _inputDisabled;
        private TaskState _taskState;

        /// <summary>
        /// The setter copies state, percentage and title from the task before raising
        /// notifications, so bindings read the new values. It dereferences the value, so it expects
        /// a non-null task.
        /// </summary>
        public TaskCommandDuplicate TaskCommandDuplicate
        {
            get => _taskCommandDuplicate;
            set
            {
                _taskCommandDuplicate = value;
                ChangeViewModelProperties();

                RaisePropertyChanged("TaskCommandDuplicate");
                RaiseCompletedFooterCheck();
            }
        }

        /// <summary>
        /// Also notifies InputDisabled, although that property's value is stored separately and is
        /// not changed here.
        /// </summary>
        public TaskState TaskState
        {
            get => _taskState;
            set
            {
                if (value == _taskState) return;
                _taskState = value;
                RaisePropertyChanged("TaskState");
                RaisePropertyChanged("InputDisabled");
            }
        }

        public bool InputDisabled
        {
            get => _inputDisabled;
            set
            {
                if (value == _inputDisabled) return;
                _inputDisabled = value;
                RaisePropertyChanged("InputDisabled");
            }
        }

        public string TasksCompletedTitle { get; set; }

        public int TasksCompletedPercentage { get; set; }

        /// <summary>
        /// Both read through TaskCommandDuplicate, so they only work after Prepare has set it.
        /// </summary>
        public int MaxTimes => TaskCommandDuplicate.MaxTimes;

        public int MinTimes => TaskCommandDuplicate.MinTimes;

        public ICommand DuplicateObjectSelectedCommand =>
            new DuplicateObjectSelectedCommandBuilder(this).BuildCommand();

        public ICommand DuplicateObjectLongClickCommand => new DuplicateObjectLongClickCommandBuilder(this).BuildCommand();

        /// <summary>
        /// The layout is the header at index 0, then the task items, then the footer last. The
        /// insertion in ItemsCollectionOnCollectionChanged depends on the footer staying last.
        /// </summary>
        public MvxObservableCollection<object> DuplicateObjectsCollection;

        public CommandDuplicateViewModel()
        {
            DuplicateObjectsCollection = new MvxObservableCollection<object>();

            MessageObservers.AddObservers(new DuplicateCompletedCheckObserver(this));
            MessageObservers.AddObservers(new DeleteDuplicateRequestObserver(this));
            MessageObservers.AddObservers(new NextDuplicateRequestObserver(this));
            MessageObservers.AddObservers(new UpdateCurrentPathDuplicateObserver(this));
            MessageObservers.AddObservers(new TaskInfoDatePickerRequestedObserver(this));
        }

        /// <summary>
        /// On Add, only the first DuplicateItem in NewItems is inserted, at Count - 1, just before
        /// the footer. With a header, two items and a footer (Count 4), the new item goes to index
        /// 3. If NewItems holds no DuplicateItem, null is inserted. Replace, Move and Reset actions
        /// are ignored.
        /// </summary>
        private void ItemsCollectionOnCollectionChanged(object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            if (notifyCollectionChangedEventArgs.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                DuplicateObjectsCollection.Insert(DuplicateObjectsCollection.Count - 1,
                    notifyCollectionChangedEventArgs.NewItems.OfType<DuplicateItem>().FirstOrDefault());
            }
            else if (notifyCollectionChangedEventArgs.Action ==
                     System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                RaiseCompletedFooterCheck();
            }
        }

        public override void Resumed()
        {
            base.Resumed();
            // ToList copies the expanded items before CompletedPropertyChanged is called on each,
            // so the loop does not enumerate the live collection while handlers run.
            foreach (var duplicateItem in DuplicateObjectsCollection.OfType<DuplicateItem>().Where(d => d.IsExpanded)
                .ToList())
            {
                duplicateItem.CompletedPropertyChanged();
            }

            RaiseCompletedFooterCheck();
        }

        public override void Prepare(TaskCommandDuplicate parameter)
        {
            // The header and footer are created before the TaskCommandDuplicate setter runs, so
            // its RaiseCompletedFooterCheck reaches the new footer rather than skipping on null.
            _duplicateFooter = new DuplicateFooter(this)
            {
                ButtonName = parameter.ButtonName,
                InputDisabled = parameter.InputDisabled
            };

            _duplicateHeader = new DuplicateHeader
            {
                Title = parameter.Title,
                Description = parameter.Description
            };

            InputDisabled = parameter.InputDisabled;

            TaskCommandDuplicate = parameter;
            // This handler keeps DuplicateObjectsCollection in step with items the task adds after
            // this point.
            TaskCommandDuplicate.DuplicatedItemsCollection.CollectionChanged += ItemsCollectionOnCollectionChanged;

            // The list is cleared before it is rebuilt, so calling this again does not duplicate
            // the header or footer.
            InitializeDuplicateObjectsCollection();
            // Needed because TasksCompletedPercentage is an auto-property and raises nothing when
            // ChangeViewModelProperties sets it.
            RaisePropertyChanged("TasksCompletedPercentage");
            base.Prepare(parameter);
        }

        private void InitializeDuplicateObjectsCollection()
        {
            DuplicateObjectsCollection.Clear();

            DuplicateObjectsCollection.Add(_duplicateHeader);
            DuplicateObjectsCollection.AddRange(TaskCommandDuplicate.DuplicatedItemsCollection);
            DuplicateObjectsCollection.Add(_duplicateFooter);
        }

        private void ChangeViewModelProperties()
        {
            TaskState = _taskCommandDuplicate.TaskState;

            TasksCompletedPercentage = _taskCommandDuplicate.TasksCompletedPercentage;
            TasksCompletedTitle = _taskCommandDuplicate.TasksCompletedTitle;
        }

        public override MvxCommand CloseCommand => new MvxCommand(CommandDuplicateOnClose);

        /// <summary>
        /// The view model closes first, then the task re-evaluates its completion. The completed
        /// message is published only when IsCompleted is true.
        /// </summary>
        private async void CommandDuplicateOnClose()
        {
            await Close();
            TaskCommandDuplicate.RaiseCompleteCheck();

            if (!TaskCommandDuplicate.IsCompleted)
                return;
            ServicesLocation.Messenger.Publish(new DuplicateCompletedMvxMessage(this, TaskCommandDuplicate));
        }

        /// <summary>
        /// Null-conditional because the TaskCommandDuplicate setter or collection events can call
        /// it before Prepare has created the footer.
        /// </summary>
        public void RaiseCompletedFooterCheck()
        {
            _duplicateFooter?.RaiseAddInputChange();
        }
    }
}
