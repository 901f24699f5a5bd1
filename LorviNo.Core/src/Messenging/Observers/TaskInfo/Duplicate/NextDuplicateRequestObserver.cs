/*
 * A next-duplicate request runs the view model's duplicate selection command again, passing the
 * sender item. This happens only when the sender is a DuplicateItem that is still in the
 * collection and is currently expanded.
 */
using LorviNo.Core.Messenging.Messages.Duplicate;
using LorviNo.Core.Models.Duplicate;
using LorviNo.Core.ViewModels.Duplicate;

namespace LorviNo.Core.Messenging.Observers.TaskInfo.Duplicate
{
    public class NextDuplicateRequestObserver : Base.MvxMessageObserver<NextDuplicateMessage>
    {
        private readonly CommandDuplicateViewModel _duplicateViewModel;
        
        public NextDuplicateRequestObserver(CommandDuplicateViewModel duplicateViewModel) : base(false)
        {
            _duplicateViewModel = duplicateViewModel;
        }

        protected override void OnMessageArrived(NextDuplicateMessage messageToHandle)
        {
            if (messageToHandle.Sender is not DuplicateItem previousDuplicate)
            {
                return;
            }

            if (_duplicateViewModel.DuplicateObjectsCollection.Contains(previousDuplicate) == false)
            {
                return;
            }

            // Collapsed items stop here. The null-conditional call skips execution when no
            // selection command is set.
            if (previousDuplicate.IsExpanded == false)
            {
                return;
            }
            
            _duplicateViewModel.DuplicateObjectSelectedCommand?.Execute(previousDuplicate);
        }
    }
}
