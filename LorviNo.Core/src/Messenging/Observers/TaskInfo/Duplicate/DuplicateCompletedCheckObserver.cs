/*
 * Reacts to a completion check request sent by a task command. It finds every duplicate item whose
 * subtasks hold that command, either directly or inside a command group one level down. For each
 * match it raises the item's completed notification, the footer check and the duplicate command's
 * completion check. The helper searches only those two levels, so deeper nesting is not found.
 */
using System.Linq;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Duplicate;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.ViewModels.Duplicate;

namespace LorviNo.Core.Messenging.Observers.TaskInfo.Duplicate
{
    public class DuplicateCompletedCheckObserver : Base.MvxMessageObserver<RequestTaskInfoCompleteCheckMvxMessage>
    {
        private readonly CommandDuplicateViewModel _duplicateViewModel;

        public DuplicateCompletedCheckObserver(CommandDuplicateViewModel duplicateViewModel) : base(false)
        {
            _duplicateViewModel = duplicateViewModel;
        }

        protected override void OnMessageArrived(RequestTaskInfoCompleteCheckMvxMessage messageToHandle)
        {
            if (messageToHandle.Sender is not TaskCommand commandToCheck)
            {
                return;
            }

            // The footer and command checks run once per matching item, so a command found in two
            // items triggers both checks twice.
            foreach (DuplicateItem item in _duplicateViewModel.TaskCommandDuplicate.DuplicatedItemsCollection)
            {
                if (DuplicateItemContainsCommand(item.SubtasksCollection, commandToCheck))
                {
                    item.CompletedPropertyChanged();
                    _duplicateViewModel.RaiseCompletedFooterCheck();
                    _duplicateViewModel.TaskCommandDuplicate.RaiseCompleteCheck();
                }
            }
        }

        private bool DuplicateItemContainsCommand(MvvmCross.ViewModels.MvxObservableCollection<TaskCommand> collection, TaskCommand command)
        {
            // Example: command C held in group G within item A's subtasks fails this direct
            // Contains but matches through G's SubtasksCollection below.
            if (collection.Contains(command))
            {
                return true;
            }
            if (collection.OfType<TaskCommandGroup>().Any(g => g.SubtasksCollection.Contains(command)))
            {
                return true;
            }
            return false;
        }
    }
}
