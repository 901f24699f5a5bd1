/*
 * Runs a checklist step over a list of items. The user either scans codes directly (fast scan,
 * used when there are no subcommands) or opens each item in a detail view that runs copies of the
 * subcommands. CommandsInitialized loads the items from the tasks service for the containing
 * task's selected location. GotoDetails subscribes to the messenger before navigating,
 * EanViewModelResult records each result that comes back, and the close message removes both
 * subscriptions. Finished items are kept in _response as ResponseProductData and serialized to
 * JSON by Response. While media uploads are running, UploadingTasksCount holds IsCompleted false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Refit;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Products;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Models.Trainings;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Scanner;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.Utils;
using LorviNo.Core.ViewModels.Achivements;
using LorviNo.Models.Commands;
using LorviNo.Networking.Models.Responses;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using static MvvmCross.Mvx;
using static LorviNo.Core.Models.Tasks.OptionType;
using static LorviNo.Core.Services.ServicesLocation;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.TaskSubCommandItemsList)]
    public class TaskCommandItemsList : TaskFileCommand<TaskCommandItemsListPresentationModel>, IResponseToApi
    {
        /// <summary>
        /// Keep the messenger subscriptions made in GotoDetails so that ViewModelClosed can remove
        /// them.
        /// </summary>
        private MvxSubscriptionToken _token;
        private MvxSubscriptionToken _closeViewModelToken;
        private bool _isDatabaseLoading;
        /// <summary>
        /// Holds the per-item answers sent to the backend. FastScanCommand appends to it,
        /// AddResponse replaces entries in it, and Response serializes it.
        /// </summary>
        private readonly List<ResponseProductData> _response = new List<ResponseProductData>();
        
        private readonly IMvxNavigationService _mvxNavigationService;
        private readonly IMvxMessenger _messanger;
        private readonly IEanScannerService _eanScannerService;
        private readonly IUserDialogs _userDialogs;
        private readonly ITasksService _tasksService;

        private MvxObservableCollection<ItemsListItem> _products;
        /// <summary>
        /// Counts AddResponse calls whose media uploads are still in progress; any nonzero value
        /// makes IsCompleted false.
        /// </summary>
        private int _uploadingTasksCount;
        
        public TaskCommandItemsList(IMvxNavigationService navigationService, ITasksService tasksService, IMvxMessenger messanger, IEanScannerService eanScannerService, IUserDialogs userDialogs)
        {
            OptionType = ItemsList;
            _mvxNavigationService = navigationService;
            _tasksService = tasksService;
            _messanger = messanger;
            _eanScannerService = eanScannerService;
            _userDialogs = userDialogs;
        }

        /// <summary>
        /// These are templates: GotoDetails copies them for each item rather than running them
        /// directly.
        /// </summary>
        public IList<BaseTaskCommandPresentationModel> Subcommands
        {
            get => Model.SubprocessCommands;
            set => Model.SubprocessCommands = value;
        }
       
        public MvxObservableCollection<ItemsListItem> ItemsListCollection
        {
            get => _products;
            set
            {
                _products = value;
                OnPropertyChanged(nameof(ItemsListCollection));
            }
        }

        public string ItemsDataUrl => (BaseModel as TaskCommandItemsListPresentationModel)?.ItemsDataUrl;
        public string SourceDataUrl => (BaseModel as TaskCommandItemsListPresentationModel)?.SourceDataUrl;
        public bool ShouldScan => (BaseModel as TaskCommandItemsListPresentationModel).ShouldScan;
        public bool ScanWithDatabase => (BaseModel as TaskCommandItemsListPresentationModel).ScanWithDatabase;
        public bool AddNew => (BaseModel as TaskCommandItemsListPresentationModel).ShouldAddItem;
        /// <summary>
        /// With no subcommands the step works in fast scan mode, where a scanned code only marks
        /// its item and no detail view is opened.
        /// </summary>
        public bool IsFastScan => !Subcommands.Any();
        public List<DynamicValues> DynamicValues => (BaseModel as TaskCommandItemsListPresentationModel).DynamicValues;
        #region Scanning

        [JsonIgnore]
        public ICommand FastScanCommand => new MvxExceptionGuardedCommand(() =>
        {
            // The callback returns false for an empty code or an item that is already completed.
            // It returns true in every other case, including when the user declines to add an
            // unknown code.
            _eanScannerService.Scan(async (string code) =>
            {
                if (string.IsNullOrEmpty(code))
                {
                    return false;
                }

                // Codes are matched against item Value, and only the first match is used.
                ItemsListItem item = ItemsListCollection.FirstOrDefault(i => i.Value == code);

                if (item != null && item.IsCompleted)
                {
                    return false;
                }

                if (item != null)
                {
                    // A known, unfinished item is marked done; its answer entry is added below.
                    item.IsCompleted = true;
                }
                else if (await _userDialogs.ConfirmAsync(AddNewConfig))
                {
                    // With ids 3 and 7 the new item gets 8; on an empty list it gets 1.
                    item = new ItemsListItem()
                    {
                        Id = ItemsListCollection.Select(i => i.Id).DefaultIfEmpty().Max() + 1,
                        Value = code,
                        Name = code,
                        FoundInDatabase = false,
                        IsNew = true,
                        IsCompleted = true
                    };

                    ItemsListCollection.Add(item);
                }

                // The item is still null here only when the code was unknown and the user declined
                // to add it, so nothing is recorded.
                if (item != null)
                {
                    var response = new ResponseProductData()
                    {
                        Id = item.Id,
                        Name = item.Name,
                        Location = item.Location,
                        Value = code,
                        IsFound = item.FoundInDatabase,
                        IsNew = item.IsNew,
                    };
                    // Both branches leave the item completed, and completed items are rejected
                    // above, so fast scan records each code at most once.
                    _response.Add(response);
                    // A single scanned item is enough for the step to count as completed.
                    IsCompleted = true;
                }

                return true;
            });
        });

        [JsonIgnore]
        public ICommand ScanEanCommand => new MvxExceptionGuardedCommand(async () =>
        {
            if (InputDisabledOrForbidden)
            {
            }
        });

        [JsonIgnore]
        public ICommand ItemSelectedCommand => new MvxExceptionGuardedCommand<ItemsListItem>(async (clickedItem) =>
        {
            // Opening details is blocked while input is disabled or forbidden, in scan-EAN mode,
            // and in fast scan mode.
            if (InputDisabledOrForbidden || IsScanEan || IsFastScan)
            {
                return;
            }

            await GotoDetails(clickedItem);
        });

        private async Task GotoDetails(ItemsListItem item)
        {
            // Subcommand copies are built only on an item's first opening; after that the item
            // reuses the same command objects.
            if (item.Tasks == null)
            {
                var list = new List<TaskCommand>();

                foreach (BaseTaskCommandPresentationModel subprocessCommand in Subcommands)
                {
                    var taskCommand = subprocessCommand.CopyCommand();
                    // link command to parent command
                    taskCommand.BaseModel.ParentCommandId = CommandId;
                    // Each copy takes the location of this step.
                    taskCommand.LocationId = LocationId;

                    if (DynamicValues != null && DynamicValues.Any())
                    {
                        // The dynamic value is the one whose Label equals the item's Value. Only
                        // the Description is mapped, plus Text for read-text steps.
                        var dynamicValue = DynamicValues.FirstOrDefault(v => v.Label == item.Value);
                        if (dynamicValue != null)
                        {
                            taskCommand.Description = taskCommand.Description.MapDynamicValues(dynamicValue);
                            if (taskCommand is TaskCommandReadText readText)
                            {
                                readText.Text = readText.Text.MapDynamicValues(dynamicValue);
                            }
                        }
                    }

                    list.Add(taskCommand);
                }
                item.Tasks = new List<TaskCommand>(list);
            }

            // Both subscriptions are made before navigating, so messages published while the
            // detail view is open reach this step.
            _closeViewModelToken = _messanger.Subscribe<CloseViewModelMessage<ItemsListViewModel>>(ViewModelClosed);
            _token = _messanger.Subscribe<ItemListInfoMessage>(async msg => await EanViewModelResult(msg));
            await _mvxNavigationService.Navigate<ItemsListViewModel, ItemsListItem>(item);
        }
        #endregion SubViewModel navigation

        private void ViewModelClosed(MvxMessage b)
        {
            // Removing both subscriptions on close means the next GotoDetails starts fresh and
            // results are not handled twice by stacked subscriptions.
            _messanger.Unsubscribe<CloseViewModelMessage<ItemsListViewModel>>(_closeViewModelToken);
            _messanger.Unsubscribe<ItemListInfoMessage>(_token);
        }

        private async Task EanViewModelResult(ItemListInfoMessage message)
        {
            // Completion is matched by ProductId, while the name lookup below matches by
            // ProductValue.
            MarkItemAsCompleted(message.ProductId);

            var item = ItemsListCollection.FirstOrDefault(i => i.Value == message.ProductValue);
            if (item != null && string.IsNullOrEmpty(item.Name))
            {
                // A missing name is filled from the message, falling back to the product value
                // when the name is null.
                item.Name = message.ProductName ?? message.ProductValue;
            }

            await AddResponse(message, message.ProductId, message.ProductName, message.ProductValue, message.ProductLocation, message.IsFound, message.IsNew);
        }

        private void MarkItemAsCompleted(int Id)
        {
            // Every item with that id is marked, not just the first one.
            var itemsToMark = ItemsListCollection.Where(x => x.Id == Id);
            foreach (var item in itemsToMark)
            {
                item.IsCompleted = true;
            }

            // Any completed item makes the step complete; this method never sets it back to false.
            var iloscZaznaczonychFiszek = ItemsListCollection.Count(x => x.IsCompleted);

            if (iloscZaznaczonychFiszek > 0)
            {
                IsCompleted = true;
            }
        }

        public int UploadingTasksCount
        {
            get => _uploadingTasksCount;
            set
            {
                _uploadingTasksCount = value;
                OnPropertyChanged(nameof(UploadingTasksCount));
                // IsCompleted depends on this counter, so its change notification is raised too.
                OnPropertyChanged(nameof(IsCompleted));
            }
        }

        /// <summary>
        /// For example, if the base value is true and two uploads are running, this reads false
        /// until both AddResponse calls have decremented the counter.
        /// </summary>
        public override bool IsCompleted
        {
            get => base.IsCompleted && UploadingTasksCount == 0;
            set => base.IsCompleted = value;
        }
       
        /// <summary>
        /// Set by CommandsInitialized: true when no items were loaded and subcommands exist.
        /// </summary>
        public bool IsScanEan { get; set; }

        public bool IsDatabaseLoading
        {
            get => _isDatabaseLoading;
            set
            {
                _isDatabaseLoading = value;
                OnPropertyChanged(nameof(IsDatabaseLoading));
            }
        }

        public bool DatabaseIsValid => true;
        /// <summary>
        /// Being async void, this method catches all errors itself and reports them through
        /// Description rather than throwing to the caller.
        /// </summary>
        public override async void CommandsInitialized()
        {
            // The original description is restored only on a successful load; on every failure
            // path Description keeps the error text.
            string originalDescription = Description;
            bool hadItems = false;
            
            try
            {
                Description = "Download Data";
                // Each initialization starts from an empty collection, so any previously loaded
                // items are dropped.
                ItemsListCollection = new MvxObservableCollection<ItemsListItem>();


                if (ScanWithDatabase)
                    if (ContainingTask.TryGetTarget(out TaskModelLight task))
                    {
                        Response<List<ItemsListItem>> response = await _tasksService.GetItemsForItemsList(CommandId, task.SelectedLocation.Id, "PathToSourceCsv");
                        if (response.IsSuccess)
                        {
                            response.Results.Select(i =>
                            {
                                var data = i.Map<ItemsListItem, ItemsListItemData>();
                                data.CommandId = CommandId;

                                data.CustomNotScannedText = Model.CustomNotScannedText;
                                data.CustomScannedText = Model.CustomScannedText;
                                return data;
                            });
                        }
                    }
                // ContainingTask is a weak reference; if the task is no longer available, no items
                // are loaded.
                if (ContainingTask.TryGetTarget(out TaskModelLight task2))
                {
                    // Items are requested only when ItemsDataUrl is set; otherwise the list stays
                    // empty.
                    if (!string.IsNullOrEmpty(ItemsDataUrl))
                    {
                        Response<List<ItemsListItem>> response =
                            await _tasksService.GetItemsForItemsList(CommandId, task2.SelectedLocation.Id,
                                "PathToItemsCsv");
                        if (response.IsSuccess)
                        {
                            foreach (var i in response.Results)
                            {
                                // The step's custom scanned and not-scanned texts are copied onto
                                // every loaded item.
                                i.CustomNotScannedText = Model.CustomNotScannedText;
                                i.CustomScannedText = Model.CustomScannedText;
                            }

                            ItemsListCollection.AddRange(response.Results);
                        }
                        else
                        {
                            // Returning here skips the IsScanEan update, so it keeps whatever
                            // value it had before.
                            Description = "Cannot download data from server";
                            return;
                        }
                    }
                }

                // Example: with 0 items and 2 subcommands this is true; with 0 items and no
                // subcommands it is false, because that is fast scan.
                IsScanEan = !ItemsListCollection.Any() && !IsFastScan;
                Description = originalDescription;

                if (IsScanEan && hadItems)
                {
                    IsScanEan = false;
                    Description = "No items in this location";
                }
            }
            catch (ApiException)
            {
                // Refit API failures get a server message; any other exception gets the generic
                // one in the next handler.
                Description = "Cannot download data from server";
            }
            catch (Exception)
            {
                Description = "Unexpected Error";
            }
        }

        private ConfirmConfig WrongProductConfig => new ConfirmConfig()
        {
            AndroidStyleId = IoCProvider.Resolve<IResourceHelper>()?.TaskInProgressConfirmDialogStyle,
            Title = UserInterface.Ean_Wrong_Product,
            Message = UserInterface.Retry,
            OkText = UserInterface.Yes,
            CancelText = UserInterface.No
        };

        private ConfirmConfig ScannedTwiceConfig => new ConfirmConfig()
        {
            AndroidStyleId = IoCProvider.Resolve<IResourceHelper>()?.TaskInProgressConfirmDialogStyle,
            Title = UserInterface.ItemsList_ScannedAlready_Title,
            Message = UserInterface.ItemsList_ScannedAlready_Override,
            OkText = UserInterface.Yes,
            CancelText = UserInterface.No
        };

        /// <summary>
        /// FastScanCommand uses this to ask whether an unknown code should be added. Each access
        /// builds a new config and resolves the resource helper again.
        /// </summary>
        private ConfirmConfig AddNewConfig => new ConfirmConfig()
        {
            AndroidStyleId = IoCProvider.Resolve<IResourceHelper>()?.TaskInProgressConfirmDialogStyle,
            Title = UserInterface.Ean_NotFoundInDatabase_Title,
            Message = UserInterface.Ean_NotFoundInDatabase_Message,
            OkText = UserInterface.Yes,
            CancelText = UserInterface.No
        };
        
        private async Task AddResponse(ItemListInfoMessage message, int productId, string productName, string productValue, string productLocation, bool isFound, bool isNew)
        {
            // Incremented before uploading so that IsCompleted reads false for as long as the
            // upload runs.
            UploadingTasksCount++;
            try
            {
                // Only completed commands implementing ITaskFileCommand upload media. The uploads
                // run together, and any single failure goes to the catch.
                await Task.WhenAll(message.CompletedCommandsList.Where(c => c is ITaskFileCommand).Select(i => i.UploadMediaFiles()));
            }
            catch (Exception)
            {
                // As with a step's own media, a failed upload stores no answer, and the step no
                // longer waits for it.
                UploadingTasksCount--;
                ShowSidebarMvxMessage.Publish(this, null, UserInterface.Response_FailedUploadingMedia, SidebarType.Error);
                return;
            }

            // Answer items from all completed commands are flattened into one list for this
            // product.
            var completedCommands = message.CompletedCommandsList.SelectMany(c => c.ResponseAnswerItem()).ToList();

            // An earlier entry is replaced by id when the id is nonzero, otherwise by value. If
            // nothing matches, FirstOrDefault gives null and Remove removes nothing. For example,
            // answering item 5 twice leaves one entry.
            if (productId != default)
            {
                _response.Remove(_response.FirstOrDefault(x => x.Id == productId));
            }
            else if (!string.IsNullOrEmpty(productValue))
            {
                _response.Remove(_response.FirstOrDefault(x => x.Value == productValue));
            }

            var response = new ResponseProductData()
            {
                Id = productId,
                Name = productName,
                CommandsAnswer = completedCommands,
                Location = productLocation,
                Value = productValue,
                IsFound = isFound,
                IsNew = isNew
            };
            _response.Add(response);
            // Decremented only after the entry is stored, so completion never shows before the
            // answer is recorded.
            UploadingTasksCount--;
        }

        public override string Response()
        {
            // Produces a JSON array holding every recorded item entry.
            return JsonConvert.SerializeObject(_response);
        }
    }
}
