/*
 * Refit contract that registers or unregisters a DeviceInfo for mobile notifications and reads or
 * posts three channel flags: sms, push and voice SMS. Both preference calls return a
 * NotificationsPreferencesResponse.
 */
using System.Threading.Tasks;
using Refit;
using LorviNo.Networking.Configuration;
using LorviNo.Networking.Configuration.ApiAttributes;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Networking.ApiInterfaces
{
	public interface IPushApi
	{
		[Post("/user/notifications/mobile/register")]
		Task RegisterDevice(DeviceInfo device);

		[Post("/user/notifications/mobile/unregister")]
		Task DeregisterDevice(DeviceInfo device);

		[Get("/user/preferences/notifications")]
		Task<NotificationsPreferencesResponse> GetNotificationsPreferences();

		[Post("/user/preferences/notifications")]
		Task<NotificationsPreferencesResponse> PostNotificationsPreferences(bool sms, bool push, bool voiceSms);
	}
}
