/*
 * Registers and deregisters a device, and reads or sets notification channel preferences, through
 * Refit. None of these methods takes a CancellationToken, so callers cannot cancel the requests.
 */
using System.Threading.Tasks;
using Refit;
using LorviNo.Networking.Configuration.ApiAttributes;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Networking.ApiInterfaces
{
    [AuthApiDefinition]
    public interface IPushApi
    {
        [Post("/api/registerdevice")]
        Task RegisterDevice([Body] DeviceInfo device);

        [Delete("/api/registerdevice")]
        Task DeregisterDevice([Body] DeviceInfo device);

        [Get("/api/notificationPreferences")]
        Task<NotificationsPreferencesResponse> GetNotificationsPreferences();

        /// <summary>
        /// All three flags are always sent, so every update sets each channel explicitly.
        /// </summary>
        [Post("/api/notificationPreferences?smsNotificationPreferred={sms}&pushNotificationPreferred={push}&voiceSmsNotificationPreferred={voiceSms}")]
        Task<NotificationsPreferencesResponse> PostNotificationsPreferences(bool sms, bool push, bool voiceSms);
    }
}
