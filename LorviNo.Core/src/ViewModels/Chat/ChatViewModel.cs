/*
 * Chat screen state: the message list, gallery photos, typed text and visibility toggles.
 * Observers registered in the constructor receive this instance for chat messaging. Prepare
 * restores the system-message setting, fills the typing placeholder's receiver from the user
 * profile, reloads the gallery and requests the first page of messages. LoadPreviousMessages pages
 * by requesting an ever larger window from offset 0, serialized by an AsyncLock. It then waits a
 * fixed time for MessagesReceived to be set during the delay. Commands come from builder classes
 * that receive this view model and the services they need.
 */
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.Plugin.File;
using MvvmCross.Plugin.PictureChooser;
using MvvmCross.ViewModels;
using Nito.AsyncEx;
using System;
using System.Linq;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Chat;
using LorviNo.Core.Configuration;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Chat;
using LorviNo.Core.Models.Chat;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Chat;
using LorviNo.Core.Services.Photos;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Base;
using static LorviNo.Networking.Configuration.ApiConfiguration;

namespace LorviNo.Core.ViewModels.Chat {
    public class ChatViewModel : BaseApplicationMvxViewModel<ChatId> {
        /// <summary>
        /// Page size: page n requests MaxMessagesCount * n messages from offset 0, so page 3 asks
        /// for 60.
        /// </summary>
        private const int MaxMessagesCount = 20;
        /// <summary>
        /// Milliseconds waited after a page request before deciding whether any messages arrived.
        /// </summary>
        private const int MessagesWaitTimeout = 5000;

        private readonly ISettingsService _settingsService;
        private readonly IUtilitiesService _utilitiesService;
        private readonly IMvxPictureChooserTask _pictureChooserTask;
        private readonly ICustomCameraService _customCameraService;
        private readonly IPhotosService _photosService;
        private readonly IMvxFileStoreAsync _fileStoreAsync;
        private readonly IMvxFileStore _fileStore;
        private readonly IChatService _chatService;
        private readonly IUserDialogs _userDialogs;
        /// <summary>
        /// Placeholder of type AgentTyping, kept in ChatMessages while the input text is non-empty.
        /// Its dates are 60 seconds after construction, and AssignUserData overwrites its receiver.
        /// </summary>
        private readonly ChatMessage _agentTypingMessage = new ChatMessage {
            Type = ChatMessageType.AgentTyping,
            Date = DateTime.Now.AddSeconds(60),
            SendTime = DateTime.Now.AddSeconds(60),
            Sender = new ChatUser {
                FirstName = "Testowy",
                LastName = "Operator",
                AvatarUrl = $"{ApiUrl}/images/chat-consultant-avatar.png",
                SenderType = MessageSenderType.Agent
            },
            Receiver = new ChatUser {
                FirstName = "Testowy",
                LastName = "User",
                AvatarUrl = "http://lorempixel.com/151/150/people/"
            }
        };

        private string _writtenMessage;
        private bool _systemMessagesVisible;
        private bool _attachmentsVisible;
        private bool _isLoading;
        /// <summary>
        /// Serializes LoadPreviousMessages so overlapping calls request pages one after another.
        /// </summary>
        private readonly AsyncLock _mutex = new AsyncLock();

        private int _currentMessagesPage = 0;

        /// <summary>
        /// Reset before each page request; the page load checks it after the wait to decide whether
        /// to clear IsLoading.
        /// </summary>
        public bool MessagesReceived = false;

        public ChatViewModel(
            IMvxPictureChooserTask pictureChooserTask,
            ISettingsService settingsService,
            IUtilitiesService utilitiesService,
            ICustomCameraService customCameraService,
            IPhotosService photosService,
            IMvxFileStoreAsync fileStoreAsync,
            IMvxFileStore fileStore,
            IChatService chatService,
            IUserDialogs userDialogs) {
            _pictureChooserTask = pictureChooserTask;
            _settingsService = settingsService;
            _utilitiesService = utilitiesService;
            _customCameraService = customCameraService;
            _photosService = photosService;
            _fileStoreAsync = fileStoreAsync;
            _fileStore = fileStore;
            _chatService = chatService;
            _userDialogs = userDialogs;
            ChatMessages = new MvxObservableCollection<ChatMessage>();
            GalleryPhotos = new MvxObservableCollection<string>();
            MessageObservers.AddObservers(new NewChatMessageObserver(this));
            MessageObservers.AddObservers(new NewChatMessagesObserver(this));
            MessageObservers.AddObservers(new LoadChatDataRequestedMessageObserver(this));
        }

        #region ViewModel properties
        public event EventHandler<bool> AttachmentsVisibilityChanged;

        public MvxObservableCollection<ChatMessage> ChatMessages { get; }
        public MvxObservableCollection<string> GalleryPhotos { get; }

        public bool ChatInputEnabled => InstanceConfig.Current.ChatInputEnabled;

        public string WrittenMessage {
            get => _writtenMessage;
            set {
                // Reacts only to real changes: empty text removes the placeholder, and non-empty
                // text adds it once, the Contains check preventing duplicates.
                if (SetProperty(ref _writtenMessage, value)) {
                    if (string.IsNullOrEmpty(value)) {
                        ChatMessages.Remove(_agentTypingMessage);
                    } else {
                        if (!ChatMessages.Contains(_agentTypingMessage)) {
                            ChatMessages.Add(_agentTypingMessage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies SystemMessagesVisible to every system message. The ToList snapshot lets the loop
        /// write into the collection, and assigning the same instance back at its index raises a
        /// replace notification so bound views refresh.
        /// </summary>
        public void FilterChatMessages() {
            if (!ChatMessages.Any()) {
                return;
            }

            foreach (var message in ChatMessages.Where(c => c.Type == ChatMessageType.System).ToList()) {
                message.IsVisible = SystemMessagesVisible;
                int index = ChatMessages.IndexOf(message);
                ChatMessages[index] = message;
            }
        }

        public bool SystemMessagesVisible {
            get => _systemMessagesVisible;
            set {
                if (SetProperty(ref _systemMessagesVisible, value)) {
                    // The new value is saved in the background without waiting, then applied to
                    // the messages.
                    SaveVisibleStateAsync();
                    FilterChatMessages();
                }
            }
        }

        private void SaveVisibleStateAsync() {
            Task.Run(() => {
                // Reads the field when the task runs, so it stores the value current at that
                // moment.
                bool newValue = _systemMessagesVisible;
                LorviNoSettings.ChatSystemMessagesVisible = newValue;
                return newValue;
            });
        }

        /// <summary>
        /// Each access builds a new command from the builder.
        /// </summary>
        public IMvxCommand SendMessageCommand => new SendMessageCommandBuilder(this, _utilitiesService, _chatService).BuildCommand();

        public IMvxCommand ShowSystemMessagesCommand => new ShowSystemMessagesCommandBuilder(this).BuildCommand();

        public IMvxCommand ShowAttachmentsCommand => new MvxCommand(() => {
            AttachmentsVisible = !AttachmentsVisible;
        });

        public IMvxCommand TakePhotoCommand => new TakePhotoCommandBuilder(this, _pictureChooserTask, _fileStoreAsync, _chatService, _userDialogs).BuildCommand();

        public IMvxCommand PhotoSelectedCommand => new PhotoSelectedCommandBuilder(this, _chatService, _fileStore, _userDialogs).BuildCommand();

        public IMvxCommand OpenGalleryCommand => new OpenGalleryCommandBuilder(this, _pictureChooserTask, _fileStoreAsync, _chatService, _userDialogs).BuildCommand();

        public bool AttachmentsVisible {
            get => _attachmentsVisible;
            set {
                if (!SetProperty(ref _attachmentsVisible, value)) {
                    return;
                }

                // Raised only when the value changes; showing attachments also hides the keyboard.
                AttachmentsVisibilityChanged?.Invoke(this, _attachmentsVisible);
                if (value) {
                    _utilitiesService.HideKeyboard();
                }
            }
        }

        #endregion ViewModel properties

        public override void Prepare(ChatId parameter) {
            SystemMessagesVisible = LorviNoSettings.ChatSystemMessagesVisible;
            // With chat input disabled, system messages are forced visible, and the setter also
            // saves true to settings.
            if (!InstanceConfig.Current.ChatInputEnabled) {
                SystemMessagesVisible = true;
            }

            // These three calls are async void, so Prepare continues without waiting for the
            // profile or the gallery.
            AssignUserData();
            ReloadGallery();
            FilterChatMessages();

            // AllMessagesLoaded is reset after this call, but once connected the call checks it
            // at its start, before any await, so a true left from earlier still skips this load.
            LoadPreviousMessages();
            AllMessagesLoaded = false;
            base.Prepare(parameter);
        }

        /// <summary>
        /// The placeholder receiver is updated only on success; a null Results sets all three
        /// fields to null.
        /// </summary>
        private async void AssignUserData() {
            var result = await _settingsService.GetUserInfo();

            if (result.IsSuccess) {
                _agentTypingMessage.Receiver.AvatarUrl = result.Results?.ProfileUrl;
                _agentTypingMessage.Receiver.FirstName = result.Results?.Name;
                _agentTypingMessage.Receiver.LastName = result.Results?.Surname;
            }
        }

        /// <summary>
        /// Connects first if needed, then stops when AllMessagesLoaded is true. Under the lock it
        /// requests the next page, waits MessagesWaitTimeout and clears IsLoading when nothing
        /// arrived. For example, the first call requests 20 messages and, if MessagesReceived is
        /// still false after 5 seconds, sets IsLoading to false; if it became true, IsLoading is
        /// left for other code to clear.
        /// </summary>
        public async void LoadPreviousMessages() {
            if (!_chatService.IsConnected) {
                await _chatService.ConnectAsync();
            }

            if (AllMessagesLoaded) {
                return;
            }

            using (await _mutex.LockAsync()) {
                try {
                    IsLoading = true;
                    int newPage = _currentMessagesPage + 1;
                    MessagesReceived = false;
                    await _chatService.RequestLoadMessages(0, MaxMessagesCount * newPage);

                    // Advanced only after the request returns, so a throwing request leaves the
                    // page unchanged and the next call retries it.
                    _currentMessagesPage = newPage;
                    await Task.Delay(MessagesWaitTimeout);

                    if (!MessagesReceived) {
                        IsLoading = false;
                    }
                } catch (Exception) {
                    // Any failure, including one from the request, only clears IsLoading.
                    IsLoading = false;
                }
            }
        }

        public bool IsLoading {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        public override MvxCommand CloseCommand {
            get => new MvxCommand(() => {
                // While the map is visible the screen stays open and only the bottom panel
                // collapse is requested.
                if (!LorviNoSettings.IsMapVisible) {
                    base.CloseCommand.Execute();
                }

                ServicesLocation.Messenger.Publish(new BottomPanelStateChangeRequestMessage(this, BottomPanelState.Collapsed));
            });
        }

        /// <summary>
        /// When true, LoadPreviousMessages returns without requesting more pages.
        /// </summary>
        public bool AllMessagesLoaded { get; set; }

        /// <summary>
        /// Replaces the gallery contents once the photos have been fetched.
        /// </summary>
        public async void ReloadGallery() {
            var photos = await _photosService.GetPhotos();
            GalleryPhotos.Clear();
            GalleryPhotos.AddRange(photos);
        }
    }
}
