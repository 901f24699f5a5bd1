/*
 * Notification categories: common, group, push, email, SMS and chat.
 */
namespace LorviNo.Core.Models.Settings
{
  public enum NotificationType
  {
    Common,
    Group,
    Push, 
    Email, 
    Sms,
    Chat
  }
}
