/*
 * Plain data shape for a chat message with sender details, send time, text, an optional image URL,
 * a sender type and a system-message flag. It holds no logic.
 */
using System;

namespace LorviNo.Core.Models.Chat
{
    public class SignalRChatMessage
    {
        public bool IsSystemMessage { get; set; }
        public string SenderId { get; set; }
        public string SenderName { get; set; }
        public string SenderImgUrl { get; set; }
        public DateTimeOffset SendTime { get; set; }
        public string Message { get; set; }
        public string ImageUrl { get; set; }
        public MessageSenderType SenderType { get; set; }
    }
}
