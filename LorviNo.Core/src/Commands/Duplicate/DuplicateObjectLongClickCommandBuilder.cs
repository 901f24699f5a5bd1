/*
 * Deletes a duplicate set after the user confirms it in a dialog. The argument must be a
 * DuplicateItem present in the view model's DuplicateObjectsCollection. It is removed from both
 * the command's DuplicatedItemsCollection and the displayed collection, and the remaining items in
 * both are renumbered so ids run from 0 without gaps. An InputCheckRequestMessage is published at
 * the end.
 */
using System.Linq;
using Acr.UserDialogs;
using MvvmCross;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Duplicate;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Duplicate;

namespace LorviNo.Core.Commands.Duplicate
{
    public class DuplicateObjectLongClickCommandBuilder : AsyncGuardedCommandBuilder<object>
    {
        private readonly CommandDuplicateViewModel _commandDuplicateViewModel;
        private readonly IUserDialogs _userDialogs;

        public DuplicateObjectLongClickCommandBuilder(CommandDuplicateViewModel commandDuplicateViewModel)
        {
            _commandDuplicateViewModel = commandDuplicateViewModel;
            _userDialogs = Mvx.IoCProvider.Resolve<IUserDialogs>();
        }

        protected override async Task ExecuteCommandAction(object item)
        {
            // Non-DuplicateItem arguments, and items not in the displayed collection, are ignored
            // without showing a dialog.
            if (!(item is DuplicateItem duplicateItem))
            {
                return;
            }

            if (!_commandDuplicateViewModel.DuplicateObjectsCollection.Contains(duplicateItem))
            {
                return;
            }

            var confirmConfig = new ConfirmConfig
            {
                AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().TaskInProgressConfirmDialogStyle,
                Title = UserInterface.CommandDuplicate_DeleteTitle,
                Message = UserInterface.CommandDuplicate_DeleteMessage ?? "",
                CancelText = UserInterface.UppercaseNo,
                OkText = UserInterface.UppercaseYes
            };

            // Declining the dialog leaves both collections unchanged.
            var result = await _userDialogs.ConfirmAsync(confirmConfig);

            if (!result)
                return;

            _commandDuplicateViewModel.TaskCommandDuplicate.DuplicatedItemsCollection.Remove(duplicateItem);
            _commandDuplicateViewModel.DuplicateObjectsCollection.Remove(duplicateItem);

            // Renumber Ids
            for (int i = 0; i < _commandDuplicateViewModel.TaskCommandDuplicate.DuplicatedItemsCollection.Count; i++)
            {
                var obj = _commandDuplicateViewModel.TaskCommandDuplicate.DuplicatedItemsCollection[i];
                // The old one-based number in the name is replaced by the new position. For
                // example, after removing id 1 from ids 0, 1 and 2, the item with Id 2 named "Item
                // 3" becomes Id 1 named "Item 2", and its subtasks get DuplicateSetId 1.
                obj.ItemName = obj.ItemName.Replace((obj.Id + 1).ToString(), (i + 1).ToString());
                obj.Id = i;
                foreach (var task in obj.SubtasksCollection)
                {
                    task.DuplicateSetId = i;
                }
            }

            // The displayed collection is renumbered separately with the same rule, so its ids and
            // names match positions there too.
            for (int i = 0; i < _commandDuplicateViewModel.DuplicateObjectsCollection.Count; i++)
            {
                var obj = _commandDuplicateViewModel.DuplicateObjectsCollection[i] as DuplicateItem;
                obj.ItemName = obj.ItemName.Replace((obj.Id + 1).ToString(), (i + 1).ToString());
                obj.Id = i;
                foreach (var task in obj.SubtasksCollection)
                {
                    task.DuplicateSetId = i;
                }
            }

            // Asks listeners to re-check input now that the number of sets has changed.
            ServicesLocation.Messenger.Publish(new InputCheckRequestMessage(this));
        }
    }
}
