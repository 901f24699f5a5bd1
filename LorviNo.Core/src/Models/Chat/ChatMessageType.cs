/*
 * Kinds of chat list entries, where SystemInfo is an alias of System.
 */
namespace LorviNo.Core.Models.Chat
{
    public enum ChatMessageType
    {
        Title,
        Time,
        System,
        OperatorTyping,
        AgentTyping,
        Image,
        Text,
        SystemInfo = System
    }
}
