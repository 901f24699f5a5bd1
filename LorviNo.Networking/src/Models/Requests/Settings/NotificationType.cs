/*
 * Notification channels with explicit values 0 to 3, so reordering the members does not change
 * them.
 */
namespace LorviNo.Networking.Models.Requests.Settings
{
    public enum NotificationType
    {
        Push = 0,
        Email = 1,
        Sms = 2,
        TTChat = 3
    }
}
