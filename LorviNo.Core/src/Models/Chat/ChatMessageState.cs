/*
 * Delivery state of a chat message: in progress, sent, or not sent.
 */
namespace LorviNo.Core.Models.Chat
{
  public enum ChatMessageState
  {
    SendingInProgress,
    Sent,
    NotSent
  }
}
