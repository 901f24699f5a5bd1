/*
 * Each load-chat-data request makes the chat view model given at construction load earlier
 * messages. The message's contents are never read.
 */
using LorviNo.Core.Messenging.Messages.Chat;
using LorviNo.Core.ViewModels.Chat;

namespace LorviNo.Core.Messenging.Observers.Chat
{
    public class LoadChatDataRequestedMessageObserver : Base.MvxMessageObserver<LoadChatDataRequestedMessage>
    {
        private readonly ChatViewModel _chatViewModel;
        
        public LoadChatDataRequestedMessageObserver(ChatViewModel chatViewModel) : base(false)
        {
            _chatViewModel = chatViewModel;
        }

        protected override void OnMessageArrived(LoadChatDataRequestedMessage messageToHandle)
        {
            _chatViewModel.LoadPreviousMessages();
        }
    }
}
