/*
 * Messenger messages for chat: a read notification, a request to load chat data, a single incoming
 * SignalR chat message, a plain informational text, and a batch of messages wrapped in a
 * DataResult.
 */
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Models.Chat;
using LorviNo.Core.Models.SignalR;

namespace LorviNo.Core.Messenging.Messages.Chat
{
    public class ChatMessageReadMvxMessage : MvxMessage
    {
        public ChatMessageReadMvxMessage(object sender) : base(sender)
        {
        }
    }


    public class LoadChatDataRequestedMessage : MvxMessage
    {
        public LoadChatDataRequestedMessage(object sender) : base(sender)
        {
        }
    }
    
    
    public class NewChatMessage : MvxMessage
    {
        public SignalRChatMessage Message { get; }

        public NewChatMessage(object sender, SignalRChatMessage message) : base(sender)
        {
            Message = message;
        }
    }
    
    
    public class NewChatInfoMessage : MvxMessage
    {
        public string Message { get; }

        public NewChatInfoMessage(object sender, string message) : base(sender)
        {
            Message = message;
        }
    }
    
    
    /// <summary>
    /// Carries a whole DataResult of messages, unlike NewChatMessage, which carries one message.
    /// </summary>
    public class NewChatMessages : MvxMessage
    {
        public DataResult<SignalRChatMessage> Messages { get; }
        
        public NewChatMessages(object sender, DataResult<SignalRChatMessage> messages) : base(sender)
        {
            Messages = messages;
        }
    }
}
