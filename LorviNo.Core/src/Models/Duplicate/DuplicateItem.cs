/*
 * Bindable model for one repeated item that holds its own list of subtasks. The Next and Delete
 * commands publish a message carrying this item through the shared messenger and leave the
 * handling to subscribers. Completion is not stored; it is computed each time from the subtasks.
 */
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using LorviNo.Core.Messenging.Messages.Duplicate;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Services;

namespace LorviNo.Core.Models.Duplicate
{
    public class DuplicateItem : BindableObject
    {
        private bool _isExpanded;
        private string _itemName;
        private MvxObservableCollection<TaskCommand> _subtasksCollection = new MvxObservableCollection<TaskCommand>();

        public int Id { get; set; }

        public string ItemName
        {
            get { return _itemName; }
            set
            {
                _itemName = value;
                OnPropertyChanged(nameof(ItemName));
            }
        }

        /// <summary>
        /// Every read creates a new command object.
        /// </summary>
        public ICommand NextCommand => new MvxCommand(() =>
            ServicesLocation.Messenger.Publish(new NextDuplicateMessage(this)));

        public ICommand DeleteCommand =>
            new MvxCommand(() => ServicesLocation.Messenger.Publish(new DeleteDuplicateMessage(this)));

        public void CompletedPropertyChanged()
        {
            OnPropertyChanged(nameof(IsCompleted));
        }

        public bool IsCompleted
        {
            get
            {
                // Reading IsCompleted first runs CheckCompleteCommand on every group subtask, so
                // the getter has side effects. ToList snapshots the groups before those commands
                // run.
                foreach (TaskCommandGroup group in SubtasksCollection.OfType<TaskCommandGroup>().ToList())
                {
                    group.CheckCompleteCommand.Execute();
                }

                // A subtask counts as done if it is completed or forbidden. An empty collection
                // yields true, and a null collection yields false.
                return SubtasksCollection?.All(x => x.IsCompleted || x.IsForbidden) ?? false;
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (value == _isExpanded) return;
                _isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }

        public MvxObservableCollection<TaskCommand> SubtasksCollection
        {
            get
            {
                return _subtasksCollection;
            }
            set
            {
                _subtasksCollection = value;
                OnPropertyChanged(nameof(SubtasksCollection));
                // Replacing the collection also announces IsCompleted, since that value is derived
                // from the subtasks. Edits inside the collection raise nothing here;
                // CompletedPropertyChanged exists to announce the change manually.
                OnPropertyChanged(nameof(IsCompleted));
            }
        }
    }
}
