/*
 * Who sent a chat message: operator, agent or system.
 */
namespace LorviNo.Core.Models.Chat
{
  public enum MessageSenderType
  {
    Operator,
    Agent,
    System
  }
}
