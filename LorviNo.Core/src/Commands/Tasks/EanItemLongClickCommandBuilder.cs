/*
 * Deletes an EAN entry from a task's EAN list after a long click, but only once the user confirms.
 * It works on the collection held by the shared TaskCommandEanList.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Scanner;
using LorviNo.Database.Models.Tasks;

namespace LorviNo.Core.Commands.Tasks
{
    public class EanItemLongClickCommandBuilder : AsyncGuardedCommandBuilder<EanListItem>
    {
        private readonly TaskCommandEanList _taskCommandEanList;
        private readonly IUserDialogs _userDialogs;

        public EanItemLongClickCommandBuilder(TaskCommandEanList taskCommandEanList)
        {
            _taskCommandEanList = taskCommandEanList;
            // The dialog service is resolved from the MvvmCross IoC container at construction
            // time. It must therefore be registered before this command is built.
            _userDialogs = Mvx.IoCProvider.Resolve<IUserDialogs>();
        }

        protected override async Task ExecuteCommandAction(EanListItem item)
        {
            // A null item, or one no longer in the collection, is ignored. One case is an item
            // that an earlier long click already removed.
            if (item == null || !_taskCommandEanList.EanListItemsCollection.Contains(item))
                return;
            
            var confirmConfig = new ConfirmConfig
            {
                AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().TaskInProgressConfirmDialogStyle,
                Title = UserInterface.Deleting_Element,
                Message = UserInterface.Confirm_EAN_Delete,
                OkText = UserInterface.Yes,
                CancelText = UserInterface.No,
            };

            var dialogConfirmed = await _userDialogs.ConfirmAsync(confirmConfig);

            // Choosing No leaves the collection unchanged.
            if (!dialogConfirmed)
                return;
            
            _taskCommandEanList.EanListItemsCollection.Remove(item);
        }
    }
}
