namespace LorviNo.Core.Data.Models
{
    /// <summary>
    /// Where the user gets notifications.
    /// </summary>
    public enum NotificationChannel
    {
        Sms,
        Push,
        Both
    }

    /// <summary>
    /// Which notification channels the user may choose from.
    /// </summary>
    public enum NotificationChannelVisibility
    {
        Push,
        Sms,
        VoiceSms,
        All
    }
}
