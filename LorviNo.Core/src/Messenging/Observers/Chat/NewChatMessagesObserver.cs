using System.Linq;
using LorviNo.Core.Extensions.Chat;
using LorviNo.Core.Messenging.Messages.Chat;
using LorviNo.Core.Models.Chat;
using LorviNo.Core.ViewModels.Chat;

namespace LorviNo.Core.Messenging.Observers.Chat
{
    /// <summary>
    /// Replaces the shown history with a page of messages requested by LoadPreviousMessages. The
    /// request always asks from the first message on, so the page holds the whole history so far.
    /// </summary>
    public class NewChatMessagesObserver : Base.MvxMessageObserver<NewChatMessages>
    {
        private readonly ChatViewModel _chatViewModel;

        public NewChatMessagesObserver(ChatViewModel chatViewModel) : base(false)
        {
            _chatViewModel = chatViewModel;
        }

        protected override void OnMessageArrived(NewChatMessages messageToHandle)
        {
            _chatViewModel.MessagesReceived = true;

            var messages = (messageToHandle.Messages?.Result ?? Enumerable.Empty<SignalRChatMessage>())
                .Select(m => m.ToChatMessage())
                .OrderBy(m => m.Date)
                .ToList();

            // Fewer messages than asked for means the history has no more pages.
            _chatViewModel.AllMessagesLoaded = messageToHandle.Messages?.PageSize == null
                                               || messages.Count < messageToHandle.Messages.PageSize;

            // The typing bubble stays; it sorts after the real messages.
            _chatViewModel.ChatMessages.RemoveItems(_chatViewModel.ChatMessages
                .Where(m => m.Type != ChatMessageType.AgentTyping).ToList());
            for (var i = 0; i < messages.Count; i++)
            {
                _chatViewModel.ChatMessages.Insert(i, messages[i]);
            }

            _chatViewModel.FilterChatMessages();
            _chatViewModel.IsLoading = false;
        }
    }
}
