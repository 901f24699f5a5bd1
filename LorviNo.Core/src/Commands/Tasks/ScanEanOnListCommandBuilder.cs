/*
 * Scans one barcode and decides whether and how it joins the task's EAN list. When
 * ScanWithDataBase is set, the code is first looked up in the task's data. Missing products either
 * lead to a retry prompt or to a confirmation, depending on ShouldAddNewProducts. A code that is
 * already listed prompts the user to re-enter its additional data instead of adding a duplicate.
 * New items are added directly or after additional data is collected, and IsCompleted is then
 * recomputed from every item's IsScanned flag.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Scanner;

namespace LorviNo.Core.Commands.Tasks
{
    public class ScanEanOnListCommandBuilder : AsyncGuardedCommandBuilder<string>
    {
        private readonly TaskCommandEanList _taskCommandEanList;
        private readonly IEanScannerService _eanScannerService;
        private readonly IUserDialogs _userDialogs;

        public ScanEanOnListCommandBuilder(
            TaskCommandEanList taskCommandEanList,
            IEanScannerService eanScannerService)
        {
            _taskCommandEanList = taskCommandEanList;
            _eanScannerService = eanScannerService;

            // The dialog service is resolved from the IoC container once, at construction, rather
            // than injected.
            _userDialogs = Mvx.IoCProvider.Resolve<IUserDialogs>();
        }

        protected override async Task ExecuteCommandAction(string eanCode)
        {
            try
            {
                var result = await _eanScannerService.Scan();

                // Waits half a second after the scanner returns before acting on the result or
                // showing any dialog.
                await Task.Delay(500);

                // A null or empty scan result ends the command with the list unchanged.
                if (string.IsNullOrEmpty(result))
                {
                    return;
                }

                var foundEanListItem = new EanListItem();

                // Additional data is needed whenever at least one additional parameter is
                // configured. A null parameter list counts as none.
                foundEanListItem.IsAdditionalDataNeeded = _taskCommandEanList.AdditionalParameters != null &&
                    _taskCommandEanList.AdditionalParameters.Any();

                // Without database lookup the product name stays unset, which later forces the
                // CompleteAdditionalData path.
                if (_taskCommandEanList.ScanWithDataBase)
                {
                    var findEanData = _taskCommandEanList.FindEanData(result);

                    if (findEanData != null)
                    {
                        foundEanListItem.FoundInDatabase = true;
                        foundEanListItem.ProductName = findEanData.ProductName;
                    }
                    else
                    {
                        foundEanListItem.FoundInDatabase = false;

                        // When new products may not be added, an unknown code can only be retried
                        // or dropped.
                        if (!_taskCommandEanList.ShouldAddNewProducts)
                        {
                            var taskInProgressConfirmDialogConfig = new ConfirmConfig()
                            {
                                AndroidStyleId = Mvx.IoCProvider
                                    .Resolve<IResourceHelper>()
                                    ?.TaskInProgressConfirmDialogStyle,
                                Title = UserInterface.Ean_Wrong_Product,
                                Message = UserInterface.Retry,
                                OkText = UserInterface.Yes,
                                CancelText = UserInterface.No
                            };

                            var retry = await _userDialogs.ConfirmAsync(taskInProgressConfirmDialogConfig);

                            if (retry)
                            {
                                // Yes starts a fresh scan, including a new half-second delay, by
                                // calling this method again. Each retry nests one call deeper, and
                                // the outer call returns only after the inner one finishes.
                                await ExecuteCommandAction(eanCode);
                                return;
                            }

                            return;
                        }
                        else
                        {
                            var eanNotFoundInDatabaseConfirmDialogConfig = new ConfirmConfig()
                            {
                                AndroidStyleId =
                                    Mvx.IoCProvider.Resolve<IResourceHelper>()
                                        ?.TaskInProgressConfirmDialogStyle,
                                Title = UserInterface.Ean_NotFoundInDatabase_Title,
                                Message = UserInterface.Ean_NotFoundInDatabase_Message,
                                OkText = UserInterface.Yes,
                                CancelText = UserInterface.No
                            };

                            // When new products are allowed, the user confirms adding an unknown
                            // code. No drops it, and yes continues with FoundInDatabase left
                            // false.
                            var proceed = await _userDialogs.ConfirmAsync(eanNotFoundInDatabaseConfirmDialogConfig);

                            if (!proceed)
                            {
                                return;
                            }
                        }
                    }
                }
                else
                {
                    foundEanListItem.FoundInDatabase = false;
                }

                // The duplicate check compares Ean values with items already listed. It runs after
                // the database step, so a repeated unknown code still passes through the database
                // dialogs first.
                var foundEanListCollectionItem = _taskCommandEanList.EanListItemsCollection.FirstOrDefault(i =>
                    i.Ean == result);

                if (foundEanListCollectionItem != null)
                {
                    var taskInProgressConfirmDialogConfig = new ConfirmConfig()
                    {
                        AndroidStyleId =
                            Mvx.IoCProvider.Resolve<IResourceHelper>()
                                ?.TaskInProgressConfirmDialogStyle,
                        Title = UserInterface.Ean_AlreadyScanned_Title,
                        Message = UserInterface.Ean_AlreadyScanned_Message,
                        OkText = UserInterface.Yes,
                        CancelText = UserInterface.No
                    };

                    // Yes re-runs additional data entry on the existing item and writes it back to
                    // its own index. No new item is added, and this path returns before
                    // IsCompleted is recomputed.
                    var retry = await _userDialogs.ConfirmAsync(taskInProgressConfirmDialogConfig);

                    if (!retry)
                    {
                        return;
                    }

                    await _eanScannerService.CompleteAdditionalData(
                        foundEanListCollectionItem,
                        _taskCommandEanList.AdditionalParameters);

                    var foundEanListItemIndex = _taskCommandEanList.EanListItemsCollection.IndexOf(
                        foundEanListCollectionItem);

                    _taskCommandEanList.EanListItemsCollection[foundEanListItemIndex] =
                        foundEanListCollectionItem;

                    return;
                }

                // The raw scan text is used both as the item's EAN and as its displayed scanned
                // text.
                foundEanListItem.Ean = result;
                foundEanListItem.ScannedEanText = result;

                // Only an item with a non-empty product name from the database and no additional
                // parameters is added without further input. For example, a found product with an
                // empty parameter list goes straight into the collection.
                if (!foundEanListItem.IsAdditionalDataNeeded && !string.IsNullOrEmpty(foundEanListItem.ProductName))
                {
                    _taskCommandEanList.EanListItemsCollection.Add(foundEanListItem);
                    _taskCommandEanList.IsCompleted = _taskCommandEanList.EanListItemsCollection.All(e => e.IsScanned);
                    return;
                }

                var completeAdditionalData = await _eanScannerService.CompleteAdditionalData(
                    foundEanListItem,
                    _taskCommandEanList.AdditionalParameters);

                // The item is added only when CompleteAdditionalData reports success. Otherwise
                // the scan is discarded.
                if (completeAdditionalData)
                {
                    _taskCommandEanList.EanListItemsCollection.Add(foundEanListItem);
                }

                // All returns true on an empty sequence, so IsCompleted becomes true when the
                // collection is still empty after a discarded scan.
                _taskCommandEanList.IsCompleted = _taskCommandEanList.EanListItemsCollection.All(e => e.IsScanned);
            }
            catch (Exception e)
            {
            }
        }
    }
}
