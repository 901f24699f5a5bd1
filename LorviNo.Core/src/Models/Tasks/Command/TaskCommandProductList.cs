/*
 * Backend command of type ProductList. Once commands are initialized, it downloads the product
 * list for its CommandId. The agent opens each product in EanTasksViewModel with per-product
 * copies of the configured additional parameters. The answers come back by message and are
 * serialized as the API response. Selecting an item subscribes to two messenger messages, and the
 * close message of EanTasksViewModel removes both subscriptions. Each result marks its product
 * completed, and the command completes once every product is. Photo answers also add their files
 * to the inherited Files collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DynamicData;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Repositories;
using LorviNo.Core.Utils;
using LorviNo.Core.ViewModels.Achivements;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(Data.Models.CommandType.ProductList)]
    public class TaskCommandProductList : TaskFileCommand, ICommandProductList, IResponseToApi
    {
        /// <summary>
        /// Tokens for the current EanTasksViewModel session; they are reassigned on every item
        /// selection.
        /// </summary>
        private MvxSubscriptionToken _token;
        private MvxSubscriptionToken _closeViewModelToken;
        /// <summary>
        /// Collected answers, at most one per product id, serialized by Response.
        /// </summary>
        private readonly List<ResponseProductData> _response = new List<ResponseProductData>();
        private IList<ProductData> _products;
        private bool _databaseIsValid;
        private bool _isDatabaseLoading;
        private readonly IMvxNavigationService _mvxNavigationService;
        private readonly IMvxMessenger _messanger;

        /// <summary>
        /// Services are resolved from the MvvmCross IoC container here, so the container must be
        /// set up before a command is created.
        /// </summary>
        public TaskCommandProductList()
        {
            OptionType = OptionType.ProductList;
            _mvxNavigationService = Mvx.Resolve<IMvxNavigationService>();
            _messanger = Mvx.Resolve<IMvxMessenger>();
        }

        public string SourceDataUrl { get; set; }

        /// <summary>
        /// Configured parameter templates. Photo entries become photo sub-commands, and every other
        /// entry is copied for each product.
        /// </summary>
        public List<EanAdditionalParameter> AdditionalParameters { get; set; } = new List<EanAdditionalParameter>();

        public bool HasPrice { get; set; }

        public bool IsPriceNeeded { get; set; }

        public string PriceLabel { get; set; }

        public bool HasNumber { get; set; }

        public bool IsNumberNeeded { get; set; }

        public string NumberLabel { get; set; }

        public bool HasYesNo { get; set; }

        public bool IsYesNoNeeded { get; set; }

        public string YesNoLabel { get; set; }
        public bool HasPhoto { get; set; }
        public bool IsPhotoNeeded { get; set; }
        public string PhotoLabel { get; set; }
        public bool HasDescription { get; set; }
        public bool IsDescriptionNeeded { get; set; }
        public string DescriptionLabel { get; set; }

        public bool HasCommentField { get; set; }

        public IList<ProductData> EanListItemsCollection
        {
            get => _products;
            set
            {
                _products = value;
                OnPropertyChanged(nameof(EanListItemsCollection));
            }
        }

        /// <summary>
        /// Excluded from JSON; a new MvxCommand is created on every read.
        /// </summary>
        [JsonIgnore]
        public ICommand EanItemSelectedCommand => new MvxCommand<ProductData>(async clickedItem =>
        {
            var paramsToPass = CreateParamsToPass(clickedItem, out var additionalTasks);

            // Subscriptions are made before navigation so that results published during the
            // EanTasksViewModel session are received.
            _closeViewModelToken = _messanger.Subscribe<CloseViewModelMessage<EanTasksViewModel>>(ViewModelClosed);
            _token = _messanger.Subscribe<EanAdditionalInfoMessage>(EanViewModelResult);

            // The product id and name are passed along so the returned EanAdditionalInfoMessage
            // can be matched back to its list item.
            await _mvxNavigationService.Navigate<EanTasksViewModel, EanListItem>(new EanListItem { AdditionalParameters = paramsToPass, ProductName = clickedItem.ProductName, ProductId = clickedItem.Id, AdditionalTasks = additionalTasks });
        });

        /// <summary>
        /// Ends the session by dropping both subscriptions when EanTasksViewModel closes, so later
        /// results are not received here.
        /// </summary>
        private void ViewModelClosed(MvxMessage message)
        {
            _messanger.Unsubscribe<CloseViewModelMessage<EanTasksViewModel>>(_closeViewModelToken);
            _messanger.Unsubscribe<EanAdditionalInfoMessage>(_token);
        }

        /// <summary>
        /// Photo templates become grouped TaskCommandPhoto instances in additionalType, and every
        /// other template becomes a new EanAdditionalParameter in the returned list. With templates
        /// Photo, Yes_No and one other type, this yields one photo command and two parameters.
        /// </summary>
        private List<EanAdditionalParameter> CreateParamsToPass(ProductData clickedItem, out MvxObservableCollection<TaskCommand> additionalType)
        {
            var list = new List<EanAdditionalParameter>();
            additionalType = new MvxObservableCollection<TaskCommand>();

            foreach (var item in AdditionalParameters)
            {
                if (item.Type == EanAdditionalParameterType.Photo)
                {
                    // The photo command is built through the container and takes the template's
                    // description.
                    var photoCommand = Mvx.IoCProvider.IoCConstruct<TaskCommandPhoto>();
                    photoCommand.IsGroupCommand = true;
                    photoCommand.Description = item.Description;
                    additionalType.Add(photoCommand);
                    continue;
                }

                var eanAdditionalParameter = new EanAdditionalParameter(item, true);

                // Only a Yes/No parameter gets IsYesNoQuestion = HasYesNo and starts completed.
                if (item.Type == EanAdditionalParameterType.Yes_No)
                {
                    eanAdditionalParameter.IsYesNoQuestion = HasYesNo;
                    eanAdditionalParameter.IsCompleted = true;
                }

                list.Add(eanAdditionalParameter);
            }

            return list;
        }

        private void EanViewModelResult(EanAdditionalInfoMessage message)
        {
            // The item is marked before its response is stored; a repeated result for the same
            // product replaces the stored response.
            MarkItemAsCompleted(message.ProductId);
            AddResponse(message, message.ProductId, message.ProductName);
        }

        /// <summary>
        /// Marks the matching product completed when it is found, then checks whether every product
        /// is completed. The list must already be loaded, because a null collection makes the LINQ
        /// calls throw.
        /// </summary>
        void MarkItemAsCompleted(int Id)
        {
            var clickedItem = EanListItemsCollection.FirstOrDefault(x => x.Id == Id);
            if (clickedItem != null)
            {
                clickedItem.IsCompleted = true;
            }
            // All is true for an empty list, so an empty product list completes the command on the
            // first result.
            if (EanListItemsCollection.All(x => x.IsCompleted))
            {
                IsCompleted = true;
            }
        }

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
        /// async void override, so the download continues after the caller returns. Description
        /// shows a temporary status during the download and is restored only on success. On failure
        /// it keeps an error text instead of the original.
        /// </summary>
        public override async void CommandsInitialized()
        {
            var originalDescription = Description;
            try
            {
                Description = "Download Data";
                // The result replaces EanListItemsCollection, which raises its change
                // notification.
                EanListItemsCollection = await new CsvRepository().DownloadProductsForCommand(CommandId);
                Description = originalDescription;
            }
            catch (Refit.ApiException)
            {
                // Refit.ApiException covers error responses from the Refit HTTP client; any other
                // exception falls to the general handler below.
                Description = "Cannot download data from server";
            }
            catch (Exception)
            {
                Description = "Unexpected Error";
            }
        }

        /// <summary>
        /// Replaces any earlier response for the same product; when there is none, Remove gets null
        /// and removes nothing. Each completed command is mapped by its type. An
        /// EanAdditionalParameter maps to AdditionalParameter. A photo command maps the Photo
        /// template to AdditionalParameterWithFile with the photo's files attached. Other types are
        /// skipped.
        /// </summary>
        private void AddResponse(EanAdditionalInfoMessage message, int productId, string productName)
        {
            _response.Remove(_response.FirstOrDefault(x => x.Id == productId));
            var response = new ResponseProductData
            {
                Id = productId,
                Name = productName
            };
            _response.Add(response);
            foreach (var item in message.CompletedCommandsList)
            {
                switch (item)
                {
                    case EanAdditionalParameter eanParameter:
                        response.AdditionalParameters.Add(Mapping.Map<EanAdditionalParameter, AdditionalParameter>(eanParameter));
                        break;
                    case TaskCommandPhoto photo:
                        // The template is found by type alone, so every photo result maps from the
                        // first Photo template. When there is no Photo template, the photo is
                        // dropped.
                        var photoParameter = AdditionalParameters.FirstOrDefault(x => x.Type == EanAdditionalParameterType.Photo);
                        if (photoParameter != null)
                        {
                            var parameter = Mapping.Map<EanAdditionalParameter, AdditionalParameterWithFile>(photoParameter);
                            parameter.AddFiles(photo.Files);
                            response.AdditionalParameters.Add(parameter);
                            Files.AddRange(photo.Files);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Serializes all stored responses as a JSON array, which is [] when no product has a
        /// result yet.
        /// </summary>
        public string Response()
        {
            return JsonConvert.SerializeObject(_response);
        }
    }
}
