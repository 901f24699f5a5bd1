/*
 * Reads three JSON flags for whether SMS, voice SMS and push notifications are preferred. Each
 * flag is false when its key is absent.
 */
using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Responses
{
    public class NotificationsPreferencesResponse
    {
        [JsonProperty("smsNotificationPreferred")]
        public bool SmsNotificationPreferred { get; set; }

        [JsonProperty("voiceSmsNotificationPreferred")]
        public bool VoiceSmsNotificationPreferred { get; set; }

        [JsonProperty("pushNotificationPreferred")]
        public bool PushNotificationPreferred { get; set; }
    }
}
