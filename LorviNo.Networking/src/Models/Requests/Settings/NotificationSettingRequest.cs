namespace LorviNo.Networking.Models.Requests.Settings
{
    /// <summary>
    /// Turns one notification setting on or off.
    /// </summary>
    public class NotificationSettingRequest
    {
        public int Id { get; set; }
        public bool Enabled { get; set; }
    }

    /// <summary>
    /// One notification setting as the server lists it.
    /// </summary>
    public class NotificationSettingsApiModel
    {
        public int Id { get; set; }
        public NotificationType Type { get; set; }
        public string Title { get; set; }
        public bool Enabled { get; set; }
    }
}
