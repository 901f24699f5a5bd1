namespace LorviNo.Core.ViewModels.Corona
{
    /// <summary>
    /// Whether the more-options sheet offers the notification settings.
    /// </summary>
    public class CoronaMoreOptionsNavigationParams
    {
        public CoronaMoreOptionsNavigationParams(bool notificationOptionsVisible)
        {
            NotificationOptionsVisible = notificationOptionsVisible;
        }

        public bool NotificationOptionsVisible { get; }
    }
}
