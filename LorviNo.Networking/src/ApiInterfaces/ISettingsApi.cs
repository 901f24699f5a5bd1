/*
 * Declares the user-settings endpoints as a Refit interface. They cover country and voivodeship
 * lists, profile data, notification settings, password change, photo upload and download, three
 * kinds of address and tax office settings. Most settings use a GET/POST pair on one path, where
 * the GET returns a model and the POST sends the same model type back in the body. Notification
 * settings are the exception: they post a separate request type. Every method accepts an optional
 * CancellationToken that is passed to the request.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using LorviNo.Networking.Configuration.ApiAttributes;
using LorviNo.Networking.Models.Requests.Settings;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Networking.ApiInterfaces
{
    [AuthApiDefinition]
    public interface ISettingsApi
    {
        [Get("/api/settings/voivodeships?countryId={countryId}")]
        Task<List<Voivodeship>> GetVoivodeships(int countryId, CancellationToken token = default);

        [Get("/api/settings/countries")]
        Task<List<Country>> GetCountries(CancellationToken token = default);

        [Get("/api/settings/userInfo")]
        Task<UserInfo> GetUserInfo(CancellationToken token = default);

        [Get("/api/settings/notificationsSettings")]
        Task<List<NotificationSettingsApiModel>> GetNotificationsSettings(CancellationToken token = default);

        [Post("/api/settings/notificationsSettings")]
        Task<Response> PostNotificationsSetting([Body] NotificationSettingRequest request, CancellationToken token = default);

        [Post("/api/settings/userInfo")]
        Task<Response> PostUserInfo([Body] UserInfo userInfo, CancellationToken token = default);

        [Post("/api/settings/changePassword")]
        Task ChangePassword([Body] PasswordData passwordData, CancellationToken token = default);

        /// <summary>
        /// The stream is sent as a multipart form field named "file", delimited by the fixed
        /// boundary given here. The photo type travels in the query as a plain integer.
        /// </summary>
        [Multipart("----MyGreatBoundary")]
        [Post("/api/settings/addPhoto?photoType={type}")]
        Task<UrlResponse> AddPhoto([AliasAs("file")] StreamPart stream, int type, CancellationToken token = default);

        /// <summary>
        /// Returns the raw response stream, which the caller must read and dispose.
        /// </summary>
        [Get("/api/settings/photoUrl?path={path}")]
        Task<Stream> GetPhoto(string path, CancellationToken token = default);

        /// <summary>
        /// The registered address has its own model, while the current and correspondence addresses
        /// share Address.
        /// </summary>
        [Get("/api/settings/registeredAddress")]
        Task<RegisteredAddress> GetRegisteredAddress(CancellationToken token = default);

        [Get("/api/settings/currentAddress")]
        Task<Address> GetCurrentAddress(CancellationToken token = default);

        [Get("/api/settings/correspondenceAddress")]
        Task<Address> GetCorrespondenceAddress(CancellationToken token = default);

        [Post("/api/settings/registeredAddress")]
        Task PostRegisteredAddress([Body] RegisteredAddress registeredAddress, CancellationToken token = default);

        [Post("/api/settings/currentAddress")]
        Task PostCurrentAddress([Body] Address address, CancellationToken token = default);

        [Post("/api/settings/correspondenceAddress")]
        Task PostCorrespondenceAddress([Body] Address address, CancellationToken token = default);

        [Get("/api/settings/taxOfficeSettings")]
        Task<TaxOfficeApiModel> GetTaxOfficeSettings(CancellationToken token = default);

        [Post("/api/settings/taxOfficeSettings")]
        Task PostTaxOfficeSettings([Body] TaxOfficeApiModel request, CancellationToken token = default);
    }
    

}
