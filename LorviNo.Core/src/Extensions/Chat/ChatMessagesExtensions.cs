/*
 * Turns a real-time chat message into the app's ChatMessage, marked as sent. Its type comes from
 * the system flag and the image URL, and its text is either the image URL or the message.
 */
using System;
using LorviNo.Core.Models.Chat;

namespace LorviNo.Core.Extensions.Chat
{
    public static class ChatMessagesExtensions
    {
        public static ChatMessage ToChatMessage(this SignalRChatMessage signalRChatMessage)
        {
            // For image messages both Message and ImagePath hold the image URL.
            var chatMessage = new ChatMessage
            {
                Date = signalRChatMessage.SendTime.DateTime,
                Message = string.IsNullOrEmpty(signalRChatMessage.ImageUrl) ? signalRChatMessage.Message : signalRChatMessage.ImageUrl,
                Sender = new ChatUser
                {
                    AvatarUrl = signalRChatMessage.SenderImgUrl,
                    FirstName = signalRChatMessage.SenderName,
                    SenderType = signalRChatMessage.SenderType,
                },
                SenderName = signalRChatMessage.SenderName,
                State = ChatMessageState.Sent,
                Type = GetMessageType(signalRChatMessage),
                SendTime = signalRChatMessage.SendTime,
                ImagePath = signalRChatMessage.ImageUrl,
            };

            // GetMessageType ranks the system flag above the image URL, so a system message that
            // has an image still gets its own text back here.
            if (chatMessage.Type == ChatMessageType.System)
            {
                chatMessage.Message = signalRChatMessage.Message;
            }

            return chatMessage;
        }

        /// <summary>
        /// Order matters: system comes first, then a non-empty image URL means image, otherwise
        /// text.
        /// </summary>
        private static ChatMessageType GetMessageType(SignalRChatMessage signalRChatMessage)
        {
            if (signalRChatMessage.IsSystemMessage)
            {
                return ChatMessageType.System;
            }

            if (!string.IsNullOrEmpty(signalRChatMessage.ImageUrl))
            {
                return ChatMessageType.Image;
            }

            return ChatMessageType.Text;
        }
    }
}
