/*
 * Handles a tap on an EAN list item in a scanning task. An EAN comes from the scanner, or from the
 * item itself when the scanner is skipped, and is compared with the item's EAN. On a match, any
 * additional-data form is completed and the item's scanned text is set. On a mismatch, the code
 * may be looked up in the product database or the user is offered a retry. All progress is written
 * back to the shared TaskCommandEanList: items, subtitle and IsCompleted.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Exceptions;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Scanner;
using LorviNo.Database.Models.Tasks;

namespace LorviNo.Core.Commands.Tasks
{
    public class EanItemSelectedCommandBuilder : AsyncGuardedCommandBuilder<EanListItem>
    {
        private readonly TaskCommandEanList _taskCommandEanList;
        private readonly IUserDialogs _userDialogs;
        private readonly IEanScannerService _eanScannerService;

        public EanItemSelectedCommandBuilder(TaskCommandEanList taskCommandEanList, IEanScannerService eanScannerService)
        {
            _taskCommandEanList = taskCommandEanList;
            _eanScannerService = eanScannerService;
            _userDialogs = Mvx.IoCProvider.Resolve<IUserDialogs>();
        }

        protected override async Task ExecuteCommandAction(EanListItem item)
        {
            // Taps do nothing unless the list requires exact EANs to be scanned.
            if (!_taskCommandEanList.ShouldScanExactEans)
                return;

            // The loop runs only once unless the user accepts the wrong-product retry dialog,
            // whose continue starts a fresh scan. Every other path ends in a break.
            while (true)
            {
                // Checked on every pass, so a retry is stopped if input has been disabled in the
                // meantime.
                if (_taskCommandEanList.InputDisabled)
                    return;
                
                try
                {
                    string scannedEan;
                    // When the scanner is skipped, the item's own EAN is taken as the scanned value.
                    if (_taskCommandEanList.ShouldSkipScanner)
                    {
                        scannedEan = item.Ean;
                    }
                    else
                    {
                        scannedEan = await _eanScannerService.Scan();
                        // An empty or null scan result ends the command without touching the item.
                        if (string.IsNullOrEmpty(scannedEan))
                            break;
                    }
                  
                    // A fixed 500 ms pause follows every EAN, including the item's own EAN when
                    // the scanner is skipped.
                    await Task.Delay(500);
                    
                    if (scannedEan != item.Ean)
                    {
                        // The database lookup runs only when ScanWithDataBase is set and
                        // SourceDataUrl is non-empty. Otherwise a mismatch goes straight to the
                        // wrong-product dialog.
                        if (_taskCommandEanList.ScanWithDataBase && !string.IsNullOrEmpty(_taskCommandEanList.SourceDataUrl))
                        {
                            var newEanItem = new EanListItem();
                            // The new entry needs extra data exactly when the list has at least
                            // one additional parameter.
                            newEanItem.IsAdditionalDataNeeded = _taskCommandEanList.AdditionalParameters != null &&
                                                                _taskCommandEanList.AdditionalParameters.Any();
                            var foundedProduct = _taskCommandEanList.FindEanData(scannedEan);
                            if (foundedProduct != null)
                            {
                                newEanItem.FoundInDatabase = true;
                                newEanItem.Ean = scannedEan;
                                newEanItem.ProductName = foundedProduct.ProductName;

                                // When the tapped item has its own AdditionalTasks, null is passed
                                // instead of the list's parameters.
                                if (item.AdditionalTasks != null)
                                {
                                    // If the form is not finished, the command ends with nothing
                                    // marked.
                                    if (!await _eanScannerService.CompleteAdditionalData(newEanItem, null))
                                        break;
                                }
                                else
                                {
                                    if (!await _eanScannerService.CompleteAdditionalData(newEanItem, _taskCommandEanList
                                        .AdditionalParameters))
                                        break;
                                }

                                // For a known product, newEanItem is never added. Only an existing
                                // entry with the scanned EAN gets its ScannedEanText set, and the
                                // subtitle and IsCompleted are not recomputed on this path.
                                var targetEan = _taskCommandEanList.EanListItemsCollection.FirstOrDefault(e => e.Ean == scannedEan);
                                if (targetEan == null)
                                    break;
                                
                                targetEan.ScannedEanText = scannedEan;
                                break;
                            }
                            else
                            {
                                // An unknown code becomes a candidate entry that is already marked
                                // with the scanned text.
                                newEanItem.FoundInDatabase = false;
                                newEanItem.ScannedEanText = scannedEan;
                                newEanItem.Ean = scannedEan;

                                var confirmConfig = new ConfirmConfig
                                {
                                    AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>()
                                        ?.TaskInProgressConfirmDialogStyle,
                                    Title = UserInterface.Ean_NotFoundInDatabase_Title,
                                    Message = UserInterface.Ean_NotFoundInDatabase_Message,
                                    OkText = UserInterface.Yes,
                                    CancelText = UserInterface.No,
                                };

                                var dialogResult = await _userDialogs.ConfirmAsync(confirmConfig);

                                // On Yes, the entry is added only if its form completes, yet the
                                // subtitle and completion are refreshed either way. On No, control
                                // falls through to the wrong-product dialog.
                                if (dialogResult)
                                {
                                    if (await _eanScannerService.CompleteAdditionalData(newEanItem, _taskCommandEanList.AdditionalParameters))
                                    {
                                        _taskCommandEanList.EanListItemsCollection.Add(newEanItem);
                                    } 

                                    _taskCommandEanList.UpdateSubtitle();
                                    _taskCommandEanList.IsCompleted = _taskCommandEanList.EanListItemsCollection.All(e => e.IsScanned);
                                    break;
                                }
                            }
                        }

                        // This dialog is reached when the database lookup is off, or when an
                        // unknown code was not added.
                        var confirmAdditionalDataConfig = new ConfirmConfig
                        {
                            AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>()
                                ?.TaskInProgressConfirmDialogStyle,
                            Title = UserInterface.Ean_Wrong_Product,
                            Message = UserInterface.Retry,
                            OkText = UserInterface.Yes,
                            CancelText = UserInterface.No,
                        };
                    
                        var dialogConfirmed = await _userDialogs.ConfirmAsync(confirmAdditionalDataConfig);
                        // Yes rescans via continue. No ends the command with the item unchanged.
                        if (dialogConfirmed)
                            continue;
                    
                        break;
                    }
                    
                    // The match path starts here. The list's parameters take precedence over the
                    // item's own AdditionalTasks, so only one form is shown.
                    if (_taskCommandEanList.AdditionalParameters != null && _taskCommandEanList.AdditionalParameters.Any())
                    {
                        var completeAdditionalDataFinished = await _eanScannerService.CompleteAdditionalData(item, _taskCommandEanList.AdditionalParameters);

                        // An unfinished form leaves the item unscanned; the subtitle and
                        // completion are recomputed below.
                        if (!completeAdditionalDataFinished)
                            scannedEan = null;
                    }
                    else if (item.AdditionalTasks != null)
                    {
                        var completeAdditionalDataFinished = await _eanScannerService.CompleteAdditionalData(item, null);

                        if (!completeAdditionalDataFinished)
                            scannedEan = null;
                    }
                    
                    // Example: item.Ean "123" is scanned as "123" and its form is finished, so
                    // ScannedEanText becomes "123". If the form is abandoned, it becomes null.
                    // IsCompleted is true only when every item is scanned.
                    item.ScannedEanText = scannedEan;
                    _taskCommandEanList.UpdateSubtitle();
                    _taskCommandEanList.IsCompleted = _taskCommandEanList.EanListItemsCollection.All(x => x.IsScanned);

                }
                catch (PermissionNeededException)
                {

                }

                // A PermissionNeededException thrown anywhere in the body is caught silently and
                // also reaches this break, ending the command.
                break;
            }
        }
    }
}
