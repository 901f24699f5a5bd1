/*
 * Collects prices for a task, either one list entry per fuel item or a single price entry, and
 * writes them into a result model that is later serialized as the command's answer. Prices come
 * from three paths: a scan result passed to CheckAfterScan, manual input confirmed through
 * SendManually, or a photo taken by TakeAPicture and sent by SendToAI, which uploads it and polls
 * the server until OnRtrVerified can fill the list. ProceedCommand validates the entries and
 * copies them into Result before calling the base proceed. PetrolPrices, Result and the
 * IsSentToAnalyze, InputDisabled and CantSendToAnalyze flags are shared by all these paths and
 * gate the UI between them. InitBase must run first to subscribe to price-change messages and
 * rebuild the list from the stored answer; OnCommandRemovedFromCommandsList undoes the
 * subscription.
 */
using MvvmCross.Plugin.Messenger;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using LorviNo.Core.Commands.Tasks;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using MvvmCross.Plugin.PictureChooser;
using LorviNo.Models.Commands;
using Newtonsoft.Json;
using MvvmCross;
using System.IO;
using Refit;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Core.Services;
using LorviNo.Core.Configuration.Modules;
using MvvmCross.Plugin.File;
using LorviNo.Core.Messenging.Messages.Rtr;
using MvvmCross.ViewModels;
using LorviNo.Core.Models.Rtr;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using System.Linq;
using System.Collections.Generic;
using LorviNo.Core.Services.Wifi;
using LorviNo.Models;
using LorviNo.Networking.Models.Requests;
using LorviNo.Networking.ApiInterfaces;
using InstanceConfig = LorviNo.Core.Configuration.InstanceConfig;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Data.DataStructures;
using MvvmCross.Plugin.Location;
using SkiaSharp;
using Microsoft.AppCenter.Crashes;
using LorviNo.Core.Exceptions;
using LorviNo.Core.Services.Rtr;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Utils;

namespace LorviNo.Core.Models.Tasks.Command
{
    using Base;
    using Models.Tasks.Command.PresentationModels;
    using Resources;
    using static ServicesLocation;
    using static Data.Models.CommandType;

    /// <summary>
    /// Several properties pass straight through to Model, so bindings that write them change the
    /// presentation model directly.
    /// </summary>
    [BackendCommand(RTR)]
    public class TaskCommandRtr : TaskCommand<TaskCommandRtrPresetationModel>, IResponseToApi
    {
        private readonly IRtrReaderService _rtrReaderService;
        private readonly IWifiService _wifiService;

        /// <summary>
        /// Set only in InitBase for the fuel type, and kept so OnCommandRemovedFromCommandsList can
        /// unsubscribe.
        /// </summary>
        private MvxSubscriptionToken _priceChangedToken;

        public bool HasAlternativeFunctionality { get; set; }

        /// <summary>
        /// ValidatePrices and ProceedCommand compare its count with PetrolPrices, and
        /// FillWithDefault copies each of its items.
        /// </summary>
        public List<FuelItem> Gasolines => Model.LocationFuels;
        /// <summary>
        /// Get-only, so bound views keep one instance while its contents are cleared and refilled.
        /// </summary>
        public MvxObservableCollection<PetrolPrice> PetrolPrices { get; }

        public Data.Models.RTRType RtrType { get => Model.RtrType; set => Model.RtrType = value; }

        public bool IsFuelRtr => RtrType == Data.Models.RTRType.Fuel;
        /// <summary>
        /// Fallback range in ValidatePrices for items that have no usable range of their own.
        /// </summary>
        public double MaxPrice { get => Model.MaxFuelPrice; set => Model.MaxFuelPrice = value; }
        public double MinPrice { get => Model.MinFuelPrice; set => Model.MinFuelPrice = value; }
        /// <summary>
        /// When true, ValidatePrices clears every error without range checks, and FillWithDefault
        /// copies the value into each new entry's IsEditable.
        /// </summary>
        public bool IsRTREditable
        {
            get
            {
                return Model.IsRTREditable;
            }
            set
            {
                Model.IsRTREditable = value;
            }
        }
        public bool HasPreview
        {
            get => _hasPreview;
            set
            {
                // Notifies only on a real change, unlike the button text setters below, which
                // always notify.
                if (_hasPreview != value)
                {
                    _hasPreview = value;
                    OnPropertyChanged(nameof(HasPreview));
                }
            }
        }
        public string PreviewPhoto
        {
            get => _previewPhoto;
            set
            {
                if (_previewPhoto != value)
                {
                    _previewPhoto = value;
                    OnPropertyChanged(nameof(PreviewPhoto));
                }
            }
        }
        public bool RotateImage => true;

        private string _scanButtonText;
        public string ScanButtonText
        {
            get => _scanButtonText;
            set
            {
                _scanButtonText = value;
                OnPropertyChanged(nameof(ScanButtonText));
            }
        }
        private string _sendButtonText;
        public string SendButtonText
        {
            get => _sendButtonText;
            set
            {
                _sendButtonText = value;
                OnPropertyChanged(nameof(SendButtonText));
            }
        }
        /// <summary>
        /// The button is hidden whenever this command belongs to a group.
        /// </summary>
        public bool ButtonInvisible => IsGroupCommand;

        public TaskCommandRtr(
            IRtrReaderService rtrReaderService,
            IWifiService wifiService)
        {
            // The scan label is written to the field, so no change notification is raised during
            // construction.
            OptionType = OptionType.Rtr;

            _rtrReaderService = rtrReaderService;
            _wifiService = wifiService;

            _scanButtonText = UserInterface.TaskInfoButton_Rtr;
            SendButtonText = UserInterface.Rrt_Manually;

            PetrolPrices = new MvxObservableCollection<PetrolPrice>();
            // Sending for analysis stays blocked until a CheckAfterScan overload or a failed
            // analysis clears the flag.
            CantSendToAnalyze = true;
        }


        /// <summary>
        /// Fuel commands switch the send label to Rtr_Ai, which SendToAnalyze compares to choose
        /// SendToAI, and start listening for price edits.
        /// </summary>
        public override void InitBase(TaskCommandRtrPresetationModel model)
        {
            base.InitBase(model);
            if (RtrType == Data.Models.RTRType.Fuel)
            {
                _scanButtonText = UserInterface.TaskInfoButton_Rtr;
                SendButtonText = UserInterface.Rtr_Ai;
                _priceChangedToken = Messenger.Subscribe<PetrolPriceChangedMessage>(OnPetrolPriceChanged);
            }

            RtrFuelResultModel answer = null;
            try
            {
                // A stored JSON object supplies its Prices keys; when this parse throws, the
                // answer is read as a bare number instead and shown as one entry labelled
                // Rtr_Price.
                answer = JsonConvert.DeserializeObject<RtrFuelResultModel>(Model.Answer);
            }
            catch (Exception e)
            {
                var dict = new Dictionary<string, string> { { "TaskId", TaskId.ToString() },
                    { "RtrType", RtrType.ToString() },
                    { "Answer_RtrFuelResultModel", Model.Answer } };
                // The report carries the task id, the type and the raw answer, so a failing answer
                // can be traced.
                Crashes.TrackError(e, dict);
                try
                {
                    var prc = JsonConvert.DeserializeObject<long>(Model.Answer);
                    PetrolPrices.Add(new PetrolPrice() { Item = new FuelItem() { FuelName = UserInterface.Rtr_Price }, Price = prc });
                }
                catch (Exception e2)
                {
                    dict.Add("Answer_long", Model.Answer);
                    Crashes.TrackError(e2, dict);
                }

                // Returns whether or not the numeric fallback worked, so a failed fallback leaves
                // the list empty.
                return;
            }
            // A null result leaves PetrolPrices empty; for fuel commands CheckAfterScan later
            // refills it because the counts then differ.
            if (answer == null)
                return;

            // Only the keys are added; the dictionary values are not read here.
            foreach (var item in answer.Prices)
            {
                PetrolPrices.Add(item.Key);
            }
        }

        public override void OnCommandRemovedFromCommandsList()
        {
            base.OnCommandRemovedFromCommandsList();
            if (_priceChangedToken != null)
                Messenger.Unsubscribe<PetrolPriceChangedMessage>(_priceChangedToken);
        }

        /// <summary>
        /// Applies recognized prices to the list; when the comma in the price mask sits at index 2
        /// or later, values under 10 are scaled up, so with the comma at index 2, 4.59 becomes
        /// 45.9.
        /// </summary>
        void OnRtrVerified(CtaVerificationResponse message)
        {
            int decimalPosition = UserInterface.Price_Mask.IndexOf(',');
            for (int i = 0; i < message.Prices.Count; i++)
            {
                if (decimalPosition > 1
                        && message.Prices[i] < 10)
                {
                    message.Prices[i] *= 10;
                }
            }

            try
            {
                // The clear and refill are queued on the main thread, while the loop below writes
                // into PetrolPrices by index from this thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    PetrolPrices.Clear();
                    FillWithDefault();
                });

                // Only as many entries as both lists allow are set: 3 recognized prices for 4
                // fuels update the first 3 entries.
                var prices = message.Prices.Count > Gasolines.Count ? Gasolines.Count : message.Prices.Count;

                for (int i = 0, j = 0; i < prices; i++, j++)
                {
                    PetrolPrices[j].Input = string.Empty;
                    PetrolPrices[j].Price = (float)message.Prices[i];
                    // When the server returned at least one price per fuel, each entry's name and
                    // type are restored from their backup values.
                    if (message.Prices.Count >= Gasolines.Count)
                    {
                        var gasoline = PetrolPrices[i].Item;
                        gasoline.FuelName = gasoline.BackupName;
                        gasoline.FuelType = gasoline.BackupType;
                        PetrolPrices[i].Item = gasoline;
                        PetrolPrices[j].Price = (float)message.Prices[i];
                    }
                }

                // The entries are copied, then cleared and re-added on the main thread, so bound
                // views receive collection notifications.
                var newPetrol = new List<PetrolPrice>(PetrolPrices);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    PetrolPrices.Clear();
                    PetrolPrices.AddRange(newPetrol);
                });

                OnPropertyChanged(nameof(PetrolPrices));

                // Result was replaced by a fuel result model in TakeAPicture before this path ran,
                // which the cast relies on.
                var prcs = new Dictionary<PetrolPrice, float>();
                foreach (var p in PetrolPrices)
                    prcs.Add(p, p.Price);

                (Result as RtrFuelResultModel).Prices = prcs;

                // Marks the prices as coming from recognition; the CheckAfterScan overloads set it
                // back to false.
                Result.IsCta = true;
            }
            finally
            {
                // Runs even if filling the list threw; IsSentToAnalyze must be false before
                // ValidatePrices, which otherwise always fails.
                IsSentToAnalyze = false;
                InputDisabled = false;
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // The label goes back to manual, so a second press of the send button routes
                    // to SendManually.
                    SendButtonText = UserInterface.Rrt_Manually;
                });
                CantSendToAnalyze = false;
                if (!ValidatePrices())
                    ErrorToast(true);
                else
                    IsCompleted = true;
            }
        }


        /// <summary>
        /// Fails while an analysis is running or when the entry count differs from the fuel count;
        /// otherwise it sets HasError on each entry and succeeds only if none has one.
        /// </summary>
        bool ValidatePrices()
        {
            if (IsSentToAnalyze
                || PetrolPrices.Count != Gasolines.Count)
                return false;

            if (IsRTREditable)
            {
                foreach (var prc in PetrolPrices)
                    prc.HasError = false;
            }
            else
            {
                foreach (var prc in PetrolPrices)
                {
                    // An item's own range applies only when both bounds exist, max is positive and
                    // max exceeds min; for min 1.2 and max 2.5, a price of 2.7 is an error.
                    if (prc.Item.FuelPriceMin is { } min && prc.Item.FuelPriceMax is { } max && max > 0 && max > min)
                    {
                        if (prc.Price < prc.Item.FuelPriceMin || prc.Price > prc.Item.FuelPriceMax)
                            prc.HasError = true;
                        else
                            prc.HasError = false;
                    }
                    else if (prc.Price < MinPrice || prc.Price > MaxPrice)
                        prc.HasError = true;
                    else
                        prc.HasError = false;
                }
            }

            OnPropertyChanged(nameof(PetrolPrices));

            return !PetrolPrices.Where(x => x.HasError).Any();
        }
        /// <summary>
        /// Revalidates on every such message; the message itself is not read.
        /// </summary>
        void OnPetrolPriceChanged(PetrolPriceChangedMessage obj)
        {
            ValidatePrices();
        }


        /// <summary>
        /// wasAi chooses between the recognition error text and the scan error text; both use the
        /// same 6000 display value.
        /// </summary>
        void ErrorToast(bool wasAi)
        {
            if (wasAi)
                ShowSidebarMvxMessage.Publish(this, null, UserInterface.Rtr_AiPriceError, SidebarType.SystemMessage, 6000);
            else
                ShowSidebarMvxMessage.Publish(this, null, UserInterface.Rtr_RtrPriceError, SidebarType.SystemMessage, 6000);
        }

        private bool _canAccept;
        public bool CanAccept
        {
            // IsForbidden forces this true even while an analysis is running.
            get => (_canAccept && !_isSentToAnalyze) || IsForbidden;
            set
            {
                _canAccept = value;
                OnPropertyChanged(nameof(CanAccept));
            }
        }
        public bool CantSendToAnalyze
        {
            // IsForbidden forces sending to be blocked.
            get => _cantSendToAnalyze || IsForbidden;
            set
            {
                if (_cantSendToAnalyze != value)
                {
                    _cantSendToAnalyze = value;
                    OnPropertyChanged(nameof(CantSendToAnalyze));
                }
            }
        }
        public bool IsSentToAnalyze
        {
            get => _isSentToAnalyze;
            set
            {
                _isSentToAnalyze = value;
                OnPropertyChanged(nameof(IsSentToAnalyze));
                // CanAccept is raised too because its getter reads the analysis flag.
                OnPropertyChanged(nameof(CanAccept));
            }
        }

        [JsonIgnore]
        public ICommand ReadValuesCommand => new ReadValuesCommandBuilder(this, _rtrReaderService).BuildCommand();

        [JsonIgnore]
        public override ICommand ProceedCommand => new MvxExceptionGuardedCommand(
                () =>
                {
                    if (IsFuelRtr && !IsForbidden)
                    {
                        if (!ValidatePrices() && !Result.IsManual)
                        {
                            ShowSidebarMvxMessage.Publish(this, null, UserInterface.Rtr_AcceptPriceError, SidebarType.SystemMessage, 6000);
                            return;
                        }
                        var prcs = new Dictionary<PetrolPrice, float>();
                        foreach (var p in PetrolPrices)
                        {
                            p.Item.FuelType = p.Item.BackupType;
                            p.Item.FuelName = p.Item.BackupName;
                            prcs.Add(p, p.Price);
                        }

                        (Result as RtrFuelResultModel).Prices = prcs;

                        IsCompleted = true;
                        base.ProceedCommand.Execute(null);
                    }
                    else
                    {
                        IsCompleted = true;
                        base.ProceedCommand.Execute(null);
                    }
                });

        [JsonIgnore]
        public ICommand SendToAnalyze => new MvxExceptionGuardedCommand(
            () =>
            {
                // Routing depends on the current label text, which InitBase and the analysis paths
                // change.
                if (_sendButtonText.Equals(UserInterface.Rtr_Ai))
                {
                    SendToAI.Execute(null);
                }
                else
                {
                    SendManually.Execute(null);
                }
            });

        [JsonIgnore]
        public ICommand SendManually => new MvxExceptionGuardedCommand(() =>
        {
            // When a fuel result has no prices yet, default entries at price 0 are appended and
            // become the result's prices.
            if (Result is RtrFuelResultModel fuel && fuel.Prices == null)
            {
                FillWithDefault();
                fuel.Prices = PetrolPrices.ToDictionary(i => i, i => i.Price);
                foreach (var p in fuel.Prices)
                {
                    p.Key.Item.FuelType = p.Key.Item.BackupType;
                    p.Key.Item.FuelName = p.Key.Item.BackupName;
                }
            }
            // Marking the result manual lets ProceedCommand skip price validation.
            Result.IsManual = true;
            CantSendToAnalyze = true;
            IsCompleted = true;

            ProceedCommand.Execute(null);
        });

        [JsonIgnore]
        public ICommand TakeAPicture => new MvxExceptionGuardedCommand(
            async () =>
            {
                // Both camera and storage must be granted; otherwise the command does nothing.
                var permissions = await CrossPermissions.Current.RequestPermissionsAsync(new[] { Permission.Camera, Permission.Storage });
                if (permissions[Permission.Storage] == PermissionStatus.Granted
                        && permissions[Permission.Camera] == PermissionStatus.Granted)
                {
                    // Requests a photo with a maximum dimension of 1500 pixels and 90 percent
                    // quality.
                    using (var fileStream = await Mvx.IoCProvider.Resolve<IMvxPictureChooserTask>().TakePictureAsync(1500, 90))
                    {
                        string fileName = Guid.NewGuid().ToString() + ".jpg";
                        var directory = Path.Combine(PathHelper.FileFolderPath, "rtr_tmp");
                        var path = Path.Combine(directory, fileName);
                        var s2 = Mvx.IoCProvider.Resolve<IMvxFileStore>();
                        var s3 = Mvx.IoCProvider.Resolve<IMvxFileStoreAsync>();
                        try
                        {
                            // Earlier photos are deleted so the folder holds only the latest one;
                            // if listing throws, the folder is created instead.
                            foreach (var oldFile in s2.GetFilesIn(directory))
                            {
                                s2.DeleteFile(oldFile);
                            }
                        }
                        catch (Exception)
                        {
                            s2.EnsureFolderExists(directory);
                        }

                        await s3.WriteFileAsync(path, async (str) =>
                        {
                            await fileStream.CopyToAsync(str);
                        });
                        // Replaces any earlier result, so previous prices are dropped and only the
                        // image file remains.
                        Result = new RtrFuelResultModel() { ImageFile = new File(fileName, path, FileType.Photo, FileSource.Local) };
                        // The copy left the stream at its end, so it is rewound before decoding; a
                        // photo taller than wide is sent as vertical.
                        if (fileStream.CanSeek)
                            fileStream.Position = 0;
                        using (var skBitmap = SKBitmap.Decode(fileStream))
                        {
                            _verticalPhoto = skBitmap.Height > skBitmap.Width;
                        }

                        // Recognition starts immediately after the photo is saved.
                        SendToAI.Execute(null);
                    }
                }
            });

        [JsonIgnore]
        public ICommand SendToAI => new MvxExceptionGuardedCommand(
            async () =>
            {
                // Blocks input and a second send while the upload and polling run.
                IsSentToAnalyze = true;
                InputDisabled = true;
                CantSendToAnalyze = true;

                var s3 = Mvx.IoCProvider.Resolve<IMvxFileStoreAsync>();
                var rest = Mvx.IoCProvider.Resolve<IRestService>();
                // The most recent known location is sent together with the photo and the available
                // Wi-Fi networks.
                Geolocation location = LocationService.MostRecentLocation;
                await s3.TryReadBinaryFileAsync(Result.ImageFile.FileLocalPath, async (stream1) =>
                {
                    try
                    {
                        // Result.ImageFile was set by TakeAPicture, or by a scan result passed to
                        // CheckAfterScan.
                        var streamPart = new StreamPart(stream1, Result.ImageFile.FileName, "image/jpeg");

                        var result = await rest.Execute<ITasksApi>(api => api.VerifyRtr(
                                                                        TaskId,
                                                                        LocationId,
                                                                        CommandId,
                                                                        location.Latitude,
                                                                        location.Longitude,
                                                                        _wifiService.AvailableWifiNetworks,
                                                                        _verticalPhoto ? "vertical" : "horizontal",
                                                                        streamPart,
                                                                        default));
                        // When the upload fails, the flags are reset and the server's error
                        // messages are shown.
                        if (!result.IsSuccess)
                        {
                            IsSentToAnalyze = false;
                            InputDisabled = false;
                            CantSendToAnalyze = false;
                            ShowSidebarMvxMessage.Publish(this, null, result.FormattedErrorMessages, SidebarType.SystemMessage, 6000);
                            return true;
                        }

                        // Polls five times, waiting 1, 2, 3, 4 and then 5 seconds, up to 15
                        // seconds in all. A Success status counts only when there is one price per
                        // fuel; an Error status ends polling early, and any other reply keeps it
                        // going.
                        for (int i = 1; i < 6; i++)
                        {
                            await Task.Delay(i * 1000);
                            var resultCheck = await rest.Execute<ITasksApi, CtaVerificationResponse>(api => api.VerifyCtaRecognition(Result.ImageFile.FileName, default));

                            if (resultCheck.IsSuccess && resultCheck.Results.Status == CtaVerificationStatus.Success && resultCheck.Results.Prices.Count == Gasolines.Count)
                            {
                                // When every price is a whole number, the values are treated as
                                // hundredths and divided by 100.
                                if (resultCheck.Results.Prices.All(p => p % 1 == 0))
                                    resultCheck.Results.Prices = resultCheck.Results.Prices.Select(p => p / 100).ToList();
                                OnRtrVerified(resultCheck.Results);
                                return true;
                            }

                            if (resultCheck.IsSuccess && resultCheck.Results.Status == CtaVerificationStatus.Error)
                            {
                                break;
                            }
                        }

                        // Reached after an Error status or five unsuccessful polls; the flags are
                        // reset and the next send press routes to manual.
                        SendButtonText = UserInterface.Rrt_Manually;
                        IsSentToAnalyze = false;
                        InputDisabled = false;
                        CantSendToAnalyze = false;
                        ShowSidebarMvxMessage.Publish(this, null, UserInterface.Rtr_AcceptPriceError, SidebarType.SystemMessage, 6000);
                        return true;
                    }

                    finally
                    {
                        // The read callback owns the stream, so it is disposed on every exit path.
                        stream1.Dispose();
                    }
                });
            });

        /// <summary>
        /// Uploads the image data through the commands service; a null response leaves Picture
        /// unchanged.
        /// </summary>
        public override async Task UploadMediaFiles()
        {
            var response = await _commandsService.Value.UploadTaskCommandRtrImageData(this);
            if (response == null)
                return;
            Result.Picture = response.Url;
        }

        /// <summary>
        /// The whole current result model is serialized as the answer.
        /// </summary>
        public string Response() => JsonConvert.SerializeObject(Result);


        private bool _isSentToAnalyze;


        private bool _cantSendToAnalyze;
        private bool _verticalPhoto;

        private bool _hasPreview = false;
        private string _previewPhoto;

        /// <summary>
        /// Replaced by TakeAPicture and by both CheckAfterScan overloads; the fuel paths cast it to
        /// the fuel result model.
        /// </summary>
        public BaseRTRResultModel Result;

        /// <summary>
        /// Accepts a single-price scan result and enables accepting and sending; for non-fuel types
        /// the list becomes one entry labelled Rtr_Price. Being async void, it cannot be awaited by
        /// callers.
        /// </summary>
        public async void CheckAfterScan(RtrPriceResultModel model)
        {
            CanAccept = true;
            Result = model;
            CantSendToAnalyze = false;
            Result.IsCta = false;
            if (Result.ImageFile != null)
            {
                PreviewPhoto = Result.ImageFile.FileLocalPath;
                HasPreview = true;
            }
            if (!IsFuelRtr)
            {
                PetrolPrices.Clear();
                PetrolPrices.Add(new PetrolPrice() { Item = new FuelItem() { FuelName = UserInterface.Rtr_Price }, Price = model.Price });
            }

            OnPropertyChanged(nameof(PetrolPrices));
            await Task.Delay(200);
        }

        /// <summary>
        /// Rebuilds default entries only when the count is wrong, then validates. On failure it
        /// either starts recognition automatically, when AutoAIClick is configured, or shows the
        /// scan error; on success it completes.
        /// </summary>
        public async void CheckAfterScan(RtrFuelResultModel model)
        {
            CanAccept = true;
            Result = model;
            CantSendToAnalyze = false;
            Result.IsCta = false;
            if (Result.ImageFile != null)
            {
                PreviewPhoto = Result.ImageFile.FileLocalPath;
                HasPreview = true;
            }
            if (PetrolPrices.Count != Gasolines.Count)
            {
                PetrolPrices.Clear();
                FillWithDefault();
            }
            await Task.Delay(200);
            if (!ValidatePrices())
                if (InstanceConfig.Current.AutoAIClick)
                    SendToAI.Execute(null);
                else
                    ErrorToast(false);
            else
                IsCompleted = true;
        }

        /// <summary>
        /// Appends one entry per fuel without clearing, so callers clear first. Copies of each item
        /// are made, so renaming an entry leaves Model.LocationFuels unchanged, and the backup name
        /// and type preserve the original values for later restoring.
        /// </summary>
        void FillWithDefault()
        {
            for (int i = 0; i < Gasolines.Count; i++)
            {
                var gasoline = Gasolines[i];
                var gasol = new FuelItem
                {
                    FuelName = gasoline.FuelName,
                    FuelType = gasoline.FuelType,
                    BackupName = gasoline.FuelName,
                    BackupType = gasoline.FuelType,
                    FuelPriceMin = gasoline.FuelPriceMin,
                    FuelPriceMax = gasoline.FuelPriceMax
                };
                PetrolPrices.Add(new PetrolPrice() { Item = gasol, Price = 0.0f, IsEditable = IsRTREditable });
            }
        }
    }
}
