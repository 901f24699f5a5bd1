/*
 * Toggles the expanded state of a tapped duplicate set and publishes an InputCheckRequestMessage.
 * It then writes the item back into its own slot of DuplicateObjectsCollection; anything that is
 * not a DuplicateItem is ignored.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Extensions;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Duplicate;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Duplicate;

namespace LorviNo.Core.Commands.Duplicate
{
    public class DuplicateObjectSelectedCommandBuilder : AsyncGuardedCommandBuilder<object>
    {
        private readonly CommandDuplicateViewModel _commandDuplicateViewModel;

        public DuplicateObjectSelectedCommandBuilder(CommandDuplicateViewModel commandDuplicateViewModel)
        {
            _commandDuplicateViewModel = commandDuplicateViewModel;
        }

        protected override Task ExecuteCommandAction(object item)
        {
            var duplicateItem = item as DuplicateItem;

            if (duplicateItem == null)
                return Task.FromResult(true);

            duplicateItem.IsExpanded = !duplicateItem.IsExpanded;

            ServicesLocation.Messenger.Publish(new InputCheckRequestMessage(this));

            // Work arround for not updating value when collection item changed property
            var index = _commandDuplicateViewModel.DuplicateObjectsCollection.IndexOf(duplicateItem);
            // Assigning the item to its own index makes the collection report a replacement, so
            // the bound view of that item refreshes even though only a property changed.
            _commandDuplicateViewModel.DuplicateObjectsCollection[index] = duplicateItem;

            return Task.FromResult(true);
        }
    }
}
