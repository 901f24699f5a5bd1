/*
 * When a new chat message arrives, this publishes a read notification and converts the payload to
 * a ChatMessage. It then removes placeholder entries (those whose Date is unset) from the view
 * model's list, appends the new message and runs the view model's filtering again.
 */
using System;
using System.Linq;
using LorviNo.Core.Extensions.Chat;
using LorviNo.Core.Messenging.Messages.Chat;
using LorviNo.Core.Models.Chat;
using LorviNo.Core.ViewModels.Chat;
using ServicesLocation = LorviNo.Core.Services.ServicesLocation;

namespace LorviNo.Core.Messenging.Observers.Chat
{
    public class NewChatMessageObserver : Base.MvxMessageObserver<NewChatMessage>
    {
        private readonly ChatViewModel _chatViewModel;
        
        public NewChatMessageObserver(ChatViewModel chatViewModel) : base(false)
        {
            _chatViewModel = chatViewModel;
        }

        protected override void OnMessageArrived(NewChatMessage messageToHandle)
        {
            // The read notification is published before the list is changed, so it goes out even
            // if a later step throws.
            ServicesLocation.Messenger.Publish(new ChatMessageReadMvxMessage(this));
            ChatMessage chatMessage = messageToHandle.Message.ToChatMessage();

            // remove fake empty messages
            _chatViewModel.ChatMessages.RemoveItems(_chatViewModel.ChatMessages.Where(x => x.Date == DateTimeOffset.MinValue || x.Date == default(DateTimeOffset)).ToList());
            
            // add new message;
            _chatViewModel.ChatMessages.Add(chatMessage);
            
            // The placeholder query is copied with ToList before RemoveItems changes the
            // collection. Filtering runs last, on the list without placeholders and with the new
            // message.
            _chatViewModel.FilterChatMessages();
        }
    }
}
