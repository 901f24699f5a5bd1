/*
 * Implements an answerable, uploadable task step. Collapsing the step, signalled by the base
 * class's `CollapsingStarted`, runs `OnCollapsingStarted`; that method calls `UploadResult` when
 * the step is completed or forbidden. `UploadResult` sends media and then the answer through the
 * commands service, switches `IsUploading` and `IsUploaded`, and reports failures through sidebar
 * messages and crash tracking. Most properties forward to `BaseModel`. Changes to state publish
 * task and group completeness-check messages, so listeners can work out completeness again.
 * `ResponseAnswerItem` builds the payload that is sent.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Newtonsoft.Json;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Nito.AsyncEx;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Converters;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.PlatformSpecific;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Achivements;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using LorviNo.Core.Exceptions;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Models;
using LorviNo.Models.Commands;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Core.Data.DataStructures;
using Microsoft.AppCenter.Crashes;
using MvvmCross.Plugin.File;

namespace LorviNo.Core.Models.Tasks.Command
{
    public class TaskCommand : BaseTaskCommand, ICompletionNeededItem
    {
        /// <summary>
        /// Services are resolved from the IoC container only on first `Value` access, so
        /// constructing a step never touches the container.
        /// </summary>
        private readonly Lazy<IUserDialogs> _userDialogs;
        protected readonly Lazy<ICommandsService> _commandsService;
        private readonly Lazy<IPhotoService> _photoService;
        private readonly Lazy<ServerUrlToStringConverter> _urlConverter;

        /// <summary>
        /// Non-null while an upload started by `UploadResult` is running. Its presence decides
        /// whether a call to `UploadResult` starts an upload or cancels one.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private bool _inputDisabled;
        private bool _isUploading;
        private string _subtitle;
        private string _commentField;
        /// <summary>
        /// Set by every assignment to `IsCompleted`, even an unchanged value, so that a step
        /// uploaded earlier is uploaded again on its next collapse. It is cleared after each
        /// collapse that gets past the early return.
        /// </summary>
        private bool _reuploadNeeded;

        protected bool _isSummaryCommand;

        /// <summary>
        /// The services are resolved on first use; collapsing the step runs OnCollapsingStarted.
        /// </summary>
        public TaskCommand()
        {
            _userDialogs = new Lazy<IUserDialogs>(() => Mvx.IoCProvider.Resolve<IUserDialogs>());
            _commandsService = new Lazy<ICommandsService>(() => Mvx.IoCProvider.Resolve<ICommandsService>());
            _photoService = new Lazy<IPhotoService>(() => Mvx.IoCProvider.Resolve<IPhotoService>());
            _urlConverter = new Lazy<ServerUrlToStringConverter>(() => new ServerUrlToStringConverter());
            // Created before `Init`, because `Init` clears and refills this collection.
            ObservableExamplePhotos = new MvxObservableCollection<TakenPhoto>();
            CollapsingStarted += OnCollapsingStartedEvent;
        }

        /// <summary>
        /// Asks for every property to be re-read when the step expands, so bindings show current
        /// values.
        /// </summary>
        protected override void OnExpanded()
        {
            base.OnExpanded();
            OnAllPropertiesChanged();
        }

        private bool _isForbidden;

        /// <summary>
        /// True only for a step that is not forbidden, not required and not completed, implements
        /// `IResponseToApi`, and has a non-empty response. Example: an optional text step holding
        /// "abc" with `IsCompleted` false gives true; the same step once completed gives false.
        /// </summary>
        public virtual bool HasIncorrectNotRequiredAnswers()
        {
            if (!IsForbidden && !IsRequired && !IsCompleted)
            {
                if (this is IResponseToApi resp)
                {
                    if (!string.IsNullOrEmpty(resp.Response()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Async void because it is called from an event handler, so the collapse does not wait for
        /// the upload.
        /// </summary>
        protected virtual async void OnCollapsingStarted()
        {
            // An already uploaded step with no completion change since then is skipped entirely,
            // with no completeness messages.
            if (BaseModel.IsUploaded && !_reuploadNeeded)
            {
                return;
            }

            // Evaluates as (`IsCompleted` && !`IsUploading`) || `IsForbidden`. A forbidden step
            // that is mid-upload still calls `UploadResult`, which returns at once because
            // `IsUploading` is true.
            if (IsCompleted && !IsUploading || IsForbidden)
            {
                await UploadResult();
            }

            _reuploadNeeded = false;
            // A completeness check goes out now and again 500 ms later from a thread-pool task.
            SendCompletedMessage();

            Task.Run(async () =>
            {
                await Task.Delay(500);
                SendCompletedMessage();
            });

            // Optional or forbidden steps with input enabled are marked as uploaded here whether
            // or not an upload ran. If a response was entered on an incomplete optional step, a
            // warning sidebar follows.
            if (!IsRequired || IsForbidden)
            {
                if (!InputDisabled)
                {
                    IsUploaded = true;

                    if (HasIncorrectNotRequiredAnswers())
                    {
                        ShowSidebarMvxMessage.Publish(this,
                            UserInterface.NotRequired_NotUploaded_Title,
                            UserInterface.NotRequired_NotUploaded_Message, SidebarType.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Adapts the `EventHandler` signature to the overridable collapse handler.
        /// </summary>
        private void OnCollapsingStartedEvent(object sender, EventArgs args)
        {
            OnCollapsingStarted();
        }

        public MvxObservableCollection<TakenPhoto> ObservableExamplePhotos { get; }

        /// <summary>
        /// Worked out on each read. `Init` raises its notification after refilling the collection.
        /// </summary>
        public bool ExamplePhotosVisible => ObservableExamplePhotos.Any();

        public virtual void OnCommandDisplayed()
        {
            OnAllPropertiesChanged();
        }

        /// <summary>
        /// A new command is built on every read. The stored photo path is converted to a URL string
        /// with the invariant culture and then opened through the photo service.
        /// </summary>
        [JsonIgnore]
        public ICommand PhotoSelectedCommand =>
            new MvxExceptionGuardedCommand<TakenPhoto>(p =>
            {
                var url = _urlConverter.Value.Convert(p.PhotoPath, typeof(string), null,
                    CultureInfo.InvariantCulture).ToString();
                _photoService.Value.OpenPhoto(url);
            });

        /// <summary>
        /// Get-only with no initializer, so it is null unless a subclass overrides it.
        /// </summary>
        [JsonIgnore]
        public virtual ICommand CheckValueCommand { get; }

        #region implemented local members

        /// <summary>
        /// Reading replaces placeholders through `MapDynamicValues`. Writing stores the raw text.
        /// </summary>
        public virtual string Title
        {
            get => MapDynamicValues(BaseModel.Name);
            set
            {
                BaseModel.Name = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public string Subtitle
        {
            get => _subtitle;
            set
            {
                _subtitle = value;
                OnPropertyChanged(nameof(Subtitle));
            }
        }

        /// <summary>
        /// Does nothing when the value is unchanged. Otherwise it also notifies `InputDisabled`, so
        /// bindings on that property re-read it.
        /// </summary>
        public bool IsSummaryCommand
        {
            get => _isSummaryCommand;
            set
            {
                if (_isSummaryCommand == value)
                {
                    return;
                }
                _isSummaryCommand = value;
                OnPropertyChanged(nameof(IsSummaryCommand));
                OnPropertyChanged(nameof(InputDisabled));
            }
        }

        /// <summary>
        /// After the base class swaps in the model, the example photos are rebuilt as non-removable
        /// entries. When `ExamplesPhotos` is null, the collection keeps whatever it held before.
        /// </summary>
        public override void Init(BaseTaskCommandPresentationModel model)
        {
            base.Init(model);

            if (BaseModel.ExamplesPhotos != null)
            {
                ObservableExamplePhotos.Clear();
                ObservableExamplePhotos.AddRange(
                    BaseModel.ExamplesPhotos.Select(path => new TakenPhoto
                    {
                        IsRemovable = false,
                        PhotoPath = path
                    })
                );

                OnPropertyChanged(nameof(ObservableExamplePhotos));
                OnPropertyChanged(nameof(ExamplePhotosVisible));
            }
        }

        /// <summary>
        /// The setter ignores unchanged values. Otherwise it stores the flag and notifies the two
        /// properties computed from it.
        /// </summary>
        public virtual bool InputDisabled
        {
            get => false;
            set
            {
                if (value == _inputDisabled)
                {
                    return;
                }

                _inputDisabled = value;
                OnPropertyChanged(nameof(InputDisabled));
                OnPropertyChanged(nameof(IsCompletedOrNotRequired));
                OnPropertyChanged(nameof(InputDisabledOrForbidden));
            }
        }

        /// <summary>
        /// With a live containing task, returns not disabled only in the `ForReview` and `InReview`
        /// states and disabled in any other state. Without a task, it falls back to the stored
        /// flag.
        /// </summary>
        private bool GetDisabledState()
        {
            if (ContainingTask != null && ContainingTask.TryGetTarget(
                out TaskModelLight containingTask))
            {
                switch (containingTask.TaskState)
                {
                    case TaskState.ForReview:
                    case TaskState.InReview:
                        return false;
                    default:
                        return true;
                }
            }

            return _inputDisabled;
        }

        /// <summary>
        /// Only the change from true to false publishes a completeness check, and it does so before
        /// the field is updated.
        /// </summary>
        public bool IsUploading
        {
            get => _isUploading;
            set
            {
                if (_isUploading && !value)
                {
                    ServicesLocation.Messenger.Publish(new RequestTaskInfoCompleteCheckMvxMessage(this));
                }

                if (value == _isUploading)
                {
                    return;
                }

                _isUploading = value;
                OnPropertyChanged(nameof(IsUploading));
            }
        }

        public bool IsCompletedOrUploaded => IsCompleted || IsUploaded;

        /// <summary>
        /// The getter goes through the overridable `GetIsUploaded`. The setter always writes and
        /// notifies, with no equality check, and ends with `OnAllPropertiesChanged`, so every
        /// assignment refreshes all bindings.
        /// </summary>
        public virtual bool IsUploaded
        {
            get => GetIsUploaded();
            set
            {
                BaseModel.IsUploaded = value;
                OnPropertyChanged(nameof(IsUploaded));
                OnPropertyChanged(nameof(IsCompletedOrUploaded));
                OnPropertyChanged(nameof(This));
                OnAllPropertiesChanged();
            }
        }

        public virtual bool GetIsUploaded()
        {
            return BaseModel.IsUploaded;
        }

        /// <summary>
        /// `_reuploadNeeded` is set before the equality check, so even an unchanged assignment
        /// makes the next collapse upload again. On a real change, the order is: store the value,
        /// publish checks, run the `OnCompleted` hook, then notify.
        /// </summary>
        public virtual bool IsCompleted
        {
            get => BaseModel.IsCompleted;
            set
            {
                _reuploadNeeded = true;
                if (value == BaseModel.IsCompleted)
                {
                    return;
                }

                BaseModel.IsCompleted = value;
                PublishTaskInfoMessages();

                OnCompleted();

                OnPropertyChanged(nameof(IsCompleted));
                OnPropertyChanged(nameof(IsCompletedOrUploaded));
                OnPropertyChanged(nameof(IsCompletedOrNotRequired));
                OnPropertyChanged(nameof(This));
            }
        }

        public virtual void OnCompleted()
        {
        }

        /// <summary>
        /// Example: an optional, incomplete step with input enabled gives true; any step whose
        /// `InputDisabled` reads true gives false.
        /// </summary>
        public virtual bool IsCompletedOrNotRequired => (IsCompleted || !IsRequired || IsForbidden) && !InputDisabled;

        public bool InputDisabledOrForbidden => InputDisabled || IsForbidden;

        /// <summary>
        /// No equality check. `nameof` on subclass members only yields their names, so bindings on
        /// a photo or Rtr step refresh those properties. A group command also asks for a group
        /// completeness check.
        /// </summary>
        public virtual bool IsForbidden
        {
            get => _isForbidden;
            set
            {
                _isForbidden = value;
                OnPropertyChanged(nameof(IsForbidden));
                OnPropertyChanged(nameof(IsCompletedOrNotRequired));
                OnPropertyChanged(nameof(InputDisabledOrForbidden));
                OnPropertyChanged(nameof(TaskCommandPhoto.PhotoDisabled));
                OnPropertyChanged(nameof(TaskCommandRtr.CantSendToAnalyze));
                OnPropertyChanged(nameof(TaskCommandRtr.CanAccept));
                if (IsGroupCommand)
                {
                    ServicesLocation.Messenger.Publish(new RequestGroupCompletedCheckMessage(this));
                }
            }
        }

        /// <summary>
        /// Returns at once while an upload is running. With no token source, it starts an upload.
        /// If a token source is still present, the call cancels it instead of starting a new
        /// upload.
        /// </summary>
        public virtual async Task UploadResult()
        {
            if (IsUploading)
            {
                return;
            }

            if (_cancellationTokenSource == null)
            {
                _cancellationTokenSource = new CancellationTokenSource();
                //reset due to other command might be still uploading
                IsUploaded = false;
                IsUploading = true;

                // A reload is published both before the upload and in `finally`, so views for this
                // `CommandId` rebuild around the upload.
                ReloadCommand();

                try
                {
                    // Media is sent before the answer. If this throws, `AnswerCommand` is not
                    // called and the catch blocks below handle the exception.
                    await UploadMediaFiles();

                    var response =
                        await _commandsService.Value.AnswerCommand(this, _cancellationTokenSource.Token);

                    // On success the step is marked uploaded. A `TaskCommandRtr` that was sent to
                    // analysis also publishes a request to finish the task.
                    if (response.IsSuccess)
                    {
                        IsUploaded = true;
                        if (this is TaskCommandRtr taskCommandRtr && taskCommandRtr.IsSentToAnalyze)
                        {
                            ServicesLocation.Messenger.Publish(new FinishTaskMessage(this));
                        }

                        if (HasIncorrectNotRequiredAnswers())
                        {
                            ShowSidebarMvxMessage.Publish(this,
                                UserInterface.NotRequired_NotUploaded_Title,
                                UserInterface.NotRequired_NotUploaded_Message, SidebarType.Warning);
                        }
                    }
                    else
                    {
                        // A failed response without an exception leaves `IsUploaded` at the false
                        // set at the start. When an exception is present, it is reported on a
                        // background thread.
                        if (response.HasException(out Exception exception))
                        {
                            IsUploaded = false;
                            SendExceptionAsyncAndForgot(exception);
                        }
                    }
                }
                catch (UnableToUploadTimeoutException)
                {
                    IsUploaded = false;
                    ShowSidebarMvxMessage.Publish(this, null,
                        UserInterface.Task_ErrorCode_489, SidebarType.Error);
                }
                catch (UnableToUploadMediaException)
                {
                    IsUploaded = false;
                    ShowSidebarMvxMessage.Publish(this, null,
                        UserInterface.Response_FailedUploadingMedia, SidebarType.Error);
                }
                catch (OperationCanceledException)
                {
                    IsUploaded = false;
                    _cancellationTokenSource = null;
                }
                catch (Exception e)
                {
                    IsUploaded = false;
                    Crashes.TrackError(e);
                    ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new SidebarPresentationData
                    {
                        Title = UserInterface.ErrorOccured,
                        Duration = 4000,
                        SidebarType = SidebarType.Error
                    }));
                }
                finally
                {
                    ServicesLocation.Messenger.Publish(
                        new RequestTaskInfoCompleteCheckMvxMessage(this));
                    IsUploading = false;
                    _cancellationTokenSource = null;
                    ReloadCommand();
                }
            }
            else
            {
                // Signals the token that the running upload passed to `AnswerCommand`.
                _cancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// Hook for steps that carry media; the base step has none to send.
        /// </summary>
        public virtual Task UploadMediaFiles()
        {
            return Task.CompletedTask;
        }

        #endregion

        #region Base Task Properties
        /// <summary>
        /// Reading replaces placeholders in the same way as `Title`.
        /// </summary>
        public virtual string Description
        {
            get => MapDynamicValues(BaseModel.Description);
            set
            {
                BaseModel.Description = value;
                OnPropertyChanged(nameof(Description));
            }
        }


        /// <summary>
        /// Tests the raw model text, before placeholder mapping.
        /// </summary>
        public bool HasDescription => !string.IsNullOrEmpty(BaseModel.Description);

        public string DuplicatedItemName
        {
            get => BaseModel.DuplicatedItemName;
            set => BaseModel.DuplicatedItemName = value;
        }

        public bool IsDuplicatedCommand { get; set; }

        /// <summary>
        /// Each read creates a new command object; the same holds for `StartUploadCommand` and
        /// `ProceedCommand` below.
        /// </summary>
        [JsonIgnore]
        public ICommand CancelUploadCommand =>
            new MvxCommand(ShowCancelUploadDialog);

        [JsonIgnore]
        public ICommand StartUploadCommand => new MvxCommand(ShowStartUploadDialog);

        [JsonIgnore]
        public virtual ICommand ProceedCommand =>
            new ProceedCommandBuilder(this).BuildCommand();
        #endregion

        #region TaskCommand

        public string MobileId
        {
            get => BaseModel.MobileId;
            set => BaseModel.MobileId = value;
        }

        public bool IsRequired
        {
            get => BaseModel.IsRequired;
            set => BaseModel.IsRequired = value;
        }

        public List<NextCommandRelation> NextCommandRelation
        {
            get => BaseModel.NextCommandRelation;
            set => BaseModel.NextCommandRelation = value;
        }

        public bool IsOptional { get; set; }

        public bool IsRatingCommand { get; set; }

        public int LocationGroupId
        {
            get => BaseModel.LocationGroupId;
            set => BaseModel.LocationGroupId = value;
        }

        public int? DuplicateCommandId
        {
            get => BaseModel.DuplicateCommandId;
            set => BaseModel.DuplicateCommandId = value;
        }

        public virtual int? DuplicateSetId { get; set; }

        public bool HasAdditionalComment
        {
            get => BaseModel.HasAdditionalComment;
            set => BaseModel.HasAdditionalComment = value;
        }

        public bool IsFirst { get; set; }

        public virtual string Answer
        {
            get => BaseModel.Answer;
            set => BaseModel.Answer = value;
        }

        public string CommentHint
        {
            get => BaseModel.CommentField;
            set => BaseModel.CommentField = value;
        }

        public bool CanBeForbidden
        {
            get => BaseModel.CanBeForbidden;
            set => BaseModel.CanBeForbidden = value;
        }

        public string ForbiddenLabel
        {
            get => BaseModel.ForbiddenLabel;
            set => BaseModel.ForbiddenLabel = value;
        }

        public string CommentField
        {
            get => BaseModel.AdditionalComment;
            set
            {
                BaseModel.AdditionalComment = value;
                OnPropertyChanged(nameof(CommentField));
            }
        }

        /// <summary>
        /// The first relation's id, or null when the list is null or empty.
        /// </summary>
        public virtual int? NextCommandId => NextCommandRelation?.FirstOrDefault()?.NextCommandId;

        public int LocationId { get; set; }

        #endregion

        #region Helpers

        [JsonIgnore]
        public TaskCommand This => this;

        /// <summary>
        /// The group check, for group commands only, is published before the task check.
        /// </summary>
        private void PublishTaskInfoMessages()
        {
            if (IsGroupCommand)
            {
                ServicesLocation.Messenger.Publish(new RequestGroupCompletedCheckMessage(this));
            }
            ServicesLocation.Messenger.Publish(new RequestTaskInfoCompleteCheckMvxMessage(this));
        }

        /// <summary>
        /// Async void wrapper so callers can start an upload without awaiting it.
        /// </summary>
        public async void ReUpload()
        {
            await UploadResult();
        }

        /// <summary>
        /// A `TaskCommandGoTo` step verifies its distance against the latest location first, even
        /// if the checks below then return early. Only a completed step that is neither uploaded
        /// nor uploading reaches the confirmation dialog.
        /// </summary>
        private async void ShowStartUploadDialog()
        {
            if (this is TaskCommandGoTo taskCommandGoTo)
            {
                taskCommandGoTo.VerifyDistance(ServicesLocation.LocationService.MostRecentLocation, true);
            }

            if (!IsCompleted || IsUploaded || IsUploading)
            {
                return;
            }

            if (!await ConfirmAsyncDialog(UserInterface.Dialog_Upload_Start))
            {
                return;
            }

            _cancellationTokenSource?.Cancel();
            await UploadResult();
        }

        /// <summary>
        /// Cancels only after the user confirms. With no token source present, nothing happens.
        /// </summary>
        private async void ShowCancelUploadDialog()
        {
            if (!await ConfirmAsyncDialog(UserInterface.Dialog_Upload_Cancel))
            {
                return;
            }

            _cancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// The Android dialog style is resolved from the container on each call. The task resolves
        /// to true when the user chooses the localized Yes.
        /// </summary>
        private Task<bool> ConfirmAsyncDialog(string message)
        {
            return _userDialogs.Value.ConfirmAsync(new ConfirmConfig
            {
                AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().TaskInProgressConfirmDialogStyle,
                CancelText = UserInterface.No,
                OkText = UserInterface.Yes,
                Message = message
            });
        }

        /// <summary>
        /// The message carries `CommandId`, so listeners can find this step.
        /// </summary>
        protected void ReloadCommand()
        {
            ServicesLocation.Messenger.Publish(new ReloadCommandMvxMessage(this, CommandId));
        }

        /// <summary>
        /// Text that is null, empty or has no "{{" is returned unchanged, as it is when the task is
        /// gone. Example: "Visit {{x}}" with its task collected comes back as "Visit {{x}}".
        /// </summary>
        protected string MapDynamicValues(string value)
        {
            if (string.IsNullOrEmpty(value) || !value.Contains("{{"))
            {
                return value;
            }

            if (ContainingTask != null &&
                ContainingTask.TryGetTarget(out TaskModelLight containingTask))

            {
                return value.MapDynamicValues(containingTask.CurrentDynamicValues,
                    containingTask.CurrentAgentDynamicValues);
            }

            return value;
        }

        /// <summary>
        /// Not supported on the base step; `TaskCommand&lt;TModel&gt;` overrides it.
        /// </summary>
        public virtual Task<TaskCommand> CloneOriginalData()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Once the step list is set up, a step that was restored as completed or uploaded
        /// publishes a completeness check, so task completeness reflects that restored state.
        /// </summary>
        public override void CommandsInitialized()
        {
            if (IsCompleted || IsUploaded)
            {
                SendCompletedMessage();
            }
        }

        protected virtual void SendCompletedMessage()
        {
            ServicesLocation.Messenger.Publish(
                new RequestTaskInfoCompleteCheckMvxMessage(this));
        }

        /// <summary>
        /// Built lazily through `yield`, so nothing runs, including `EnsureMobileDatabaseIdIsSet`,
        /// until the sequence is enumerated. A null `GroupId` becomes 0. For a forbidden step,
        /// `ExecutionForbidden` is set and any response is replaced with an empty answer.
        /// </summary>
        public virtual IEnumerable<AnswerItem> ResponseAnswerItem()
        {
            var answer = new AnswerItem
            {
                CommandId = CommandId,
                TaskId = TaskId,
                CommandMobileId = this.EnsureMobileDatabaseIdIsSet(),
                Type = (int) this.GetCommandType(),
                CommandGroupId = GroupId.GetValueOrDefault(),
                DuplicateCommandId = DuplicateCommandId,
                DuplicateSetId = DuplicateSetId,
                AdditionalComment = CommentField,
                ParentCommandId = BaseModel.ParentCommandId
            };

            if (this is IResponseToApi resp)
            {
                answer.Answer = resp.Response();
            }

            if (IsForbidden)
            {
                answer.ExecutionForbidden = true;
                answer.Answer = string.Empty;
            }

            yield return answer;
        }

        /// <summary>
        /// Runs on the thread pool and is never awaited. Task context is attached only when the
        /// containing task is still alive; the command id and answer are always attached.
        /// </summary>
        private void SendExceptionAsyncAndForgot(Exception exception)
        {
            Task.Run(() =>
            {
                Dictionary<string, string> customProperties = new Dictionary<string, string>();
                if (ContainingTask != null &&
                    ContainingTask.TryGetTarget(out TaskModelLight containingTask))
                {
                    customProperties.Add("task.Id", containingTask.Id.ToString());
                    // Geolocation ids are written as a JSON array, or as the text "null" when
                    // missing.
                    customProperties.Add("task.Geolocation", WriteJsonOrThatIsNull(containingTask?.Geolocation?.Select(x=>x.Id)));
                    customProperties.Add("task.SelectedLocation.Id", WriteJsonOrThatIsNull(containingTask?.SelectedLocation?.Id));
                    customProperties.Add("task.StartedLocationId", containingTask.StartedLocationId?.ToString() ?? "null");

                }

                customProperties.Add("BaseModel.CommandId", this.BaseModel.CommandId.ToString());
                customProperties.Add("BaseModel.Answer", this.BaseModel.Answer);

                Crashes.TrackError(exception,
                    customProperties
                );
            });
        }

        /// <summary>
        /// Returns the literal text "null" for a null value, otherwise Json.NET serialization of
        /// the value.
        /// </summary>
        private string WriteJsonOrThatIsNull(object obj)
        {
            if (obj == null)
            {
                return "null";
            }
            else
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
            }
        }

        #endregion
    }
}
