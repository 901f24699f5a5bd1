/*
 * Declares, as a Refit interface, the HTTP calls for a user's settings: the country and
 * voivodeship lists, profile, notification settings, password, photos, three kinds of address and
 * tax office data. Refit generates the client from these attributes, taking each route from
 * ApiConstants and turning the JSON reply into the declared return type. Calls that return plain
 * Task give back no body, so a failed status shows up only as an exception.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using LorviNo.Networking.Models.Requests.Settings;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Networking.ApiInterfaces
{
    public interface ISettingsApi
    {
        /// <summary>
        /// countryId fills a matching placeholder in the constant if the constant has one;
        /// otherwise Refit appends it to the query string, as it does with any GET parameter the
        /// route does not name.
        /// </summary>
        [Get(ApiConstants.Localization.GetVoivodeships)]
        Task<List<Voivodeship>> GetVoivodeships(int countryId, CancellationToken token);

        [Get(ApiConstants.Localization.GetCountries)]
        Task<List<Country>> GetCountries(CancellationToken token);

        /// <summary>
        /// This static header goes out on this call only and asks for the profile in US English.
        /// </summary>
        [Headers("Accept-Language: en-US")]
        [Get(ApiConstants.Settings.Profile)]
        Task<UserInfo> GetUserInfo(CancellationToken token);

        [Get(ApiConstants.Settings.Notification)]
        Task<List<NotificationSettingsApiModel>> GetNotificationsSettings(CancellationToken token);

        [Post(ApiConstants.Settings.UserNotification)]
        Task<Response> PostNotificationsSetting(NotificationSettingRequest request, CancellationToken token);

        [Post(ApiConstants.Settings.Profile)]
        Task<Response> PostUserInfo(UserInfo userInfo, CancellationToken token);

        [Post(ApiConstants.Settings.ChangePassword)]
        Task ChangePassword(PasswordData passwordData, CancellationToken token);

        /// <summary>
        /// The int type fills the trailing route segment, so type 2 posts to the photo route
        /// followed by /2.
        /// </summary>
        [Multipart()] // expects a StreamPart named "stream"
        [Post(ApiConstants.Settings.Photo + "/{type}")]
        Task<UrlResponse> AddPhoto(StreamPart stream, int type, CancellationToken token);

        /// <summary>
        /// Sends an Authorization header whose literal value is none on this call only. Refit
        /// escapes path into one route segment, so a value with slashes is encoded rather than
        /// split. The reply comes back as a raw stream that the caller reads and disposes.
        /// </summary>
        [Headers("Authorization: none")]
        [Get(ApiConstants.Settings.Photo + "/{path}")]
        Task<Stream> GetPhoto(string path, CancellationToken token);

        [Get(ApiConstants.Settings.RegisteredAddress)]
        Task<RegisteredAddress> GetRegisteredAddress(CancellationToken token);

        [Get(ApiConstants.Settings.CurrentAddress)]
        Task<Address> GetCurrentAddress(CancellationToken token);

        [Get(ApiConstants.Settings.CorrespondenceAddress)]
        Task<Address> GetCorrespondenceAddress(CancellationToken token);

        [Post(ApiConstants.Settings.RegisteredAddress)]
        Task PostRegisteredAddress(RegisteredAddress registeredAddress, CancellationToken token);

        [Post(ApiConstants.Settings.CurrentAddress)]
        Task PostCurrentAddress(Address address, CancellationToken token);

        [Post(ApiConstants.Settings.CorrespondenceAddress)]
        Task PostCorrespondenceAddress(Address address, CancellationToken token);

        [Get(ApiConstants.Settings.TaxOffice)]
        Task<TaxOfficeApiModel> GetTaxOfficeSettings(CancellationToken token);

        [Post(ApiConstants.Settings.TaxOffice)]
        Task PostTaxOfficeSettings(TaxOfficeApiModel request, CancellationToken token);
    }
}
