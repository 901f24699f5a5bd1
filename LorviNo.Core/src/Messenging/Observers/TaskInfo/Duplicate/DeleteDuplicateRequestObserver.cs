/*
 * When a delete request carries a duplicate item as its sender, the item is removed from the view
 * model's collection. The view model then rechecks footer completion, and the duplicate command
 * rechecks its own completion.
 */
using LorviNo.Core.Messenging.Messages.Duplicate;
using LorviNo.Core.Models.Duplicate;
using LorviNo.Core.ViewModels.Duplicate;

namespace LorviNo.Core.Messenging.Observers.TaskInfo.Duplicate
{
    public class DeleteDuplicateRequestObserver : Base.MvxMessageObserver<DeleteDuplicateMessage>
    {
        private readonly CommandDuplicateViewModel _duplicateViewModel;
        
        public DeleteDuplicateRequestObserver(CommandDuplicateViewModel duplicateViewModel) : base(false)
        {
            _duplicateViewModel = duplicateViewModel;
        }

        protected override void OnMessageArrived(DeleteDuplicateMessage messageToHandle)
        {
            // A non-DuplicateItem sender, or an item already gone from the collection, is ignored,
            // so a repeated request removes and refreshes only once.
            if (messageToHandle.Sender is not DuplicateItem duplicateToDelete)
            {
                return;
            }

            if (_duplicateViewModel.DuplicateObjectsCollection.Contains(duplicateToDelete) == false)
            {
                return;
            }
            
            _duplicateViewModel.DuplicateObjectsCollection.Remove(duplicateToDelete);
            // Both checks run after removal, so they see the shorter collection.
            _duplicateViewModel.RaiseCompletedFooterCheck();
            _duplicateViewModel.TaskCommandDuplicate.RaiseCompleteCheck();
        }
    }
}
