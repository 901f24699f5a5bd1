using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Core.Models.Settings;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Requests.Settings;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Services.Settings
{
    /// <summary>
    /// Reads and writes the user's account settings through the backend. Each call returns a
    /// Response. It covers the voivodeships of a country, countries, user info, password changes,
    /// profile photos, three kinds of address, notifications and tax office data. Each address call
    /// and the tax office call pair a Get with a Post or Update on the same model type.
    /// Notification settings come back as a list but are posted one at a time.
    /// </summary>
    public interface ISettingsService
    {
        Task<Response<List<Voivodeship>>> GetVoivodeships(int countryId,CancellationToken token = default);
        Task<Response<List<Country>>> GetCountries(CancellationToken token = default);
        Task<Response<UserInfo>> GetUserInfo(CancellationToken token = default);

        /// <summary>
        /// Every field defaults to null, so callers can name only the fields they set. Gender and
        /// date of birth are nullable for the same reason.
        /// </summary>
        Task<Response> PostUserInfo(string name = default, string surname = default, string email = default,
            string paypalEmail = default, string phone = null, string photoUrl = default, string pesel = default,
            GenderType? gender = default, DateTimeOffset? dateOfBirth = default,
            CancellationToken token = default);

        Task<Response> ChangePassword(string oldPassword,string newPassword, CancellationToken token = default);
        /// <summary>
        /// Uploads the file at filePath under fileName as the given AppUserImageType and returns a
        /// UrlResponse.
        /// </summary>
        Task<Response<UrlResponse>> AddPhoto(string filePath, string fileName,AppUserImageType type, CancellationToken token = default);
        /// <summary>
        /// Returns the photo at photoPath as a Stream inside the Response.
        /// </summary>
        Task<Response<Stream>> GetPhoto(string photoPath, CancellationToken token = default);
        /// <summary>
        /// This call and the next two take a token with no default. Callers must pass one, for
        /// example CancellationToken.None.
        /// </summary>
        Task<Response<RegisteredAddress>> GetRegisteredAddress(CancellationToken token);
        Task<Response<Address>> GetCurrentAddress(CancellationToken token);
        Task<Response<Address>> GetCorrespondenceAddress(CancellationToken token);
        Task<Response> PostRegisteredAddress(RegisteredAddress registeredAddress, CancellationToken token = default);
        Task<Response> PostCurrentAddress(Address address, CancellationToken token = default);
        Task<Response> PostCorrespondenceAddress(Address address, CancellationToken token = default);
        Task<Response<List<Notification>>> GetNotificationsSettings(CancellationToken token = default);
        Task<Response> PostNotificationSetting(Notification notification, CancellationToken token = default);
        Task<Response<TaxOfficeApiModel>> GetTaxOfficeSettings(CancellationToken token=default);
        Task<Response> UpdateTaxOfficeSettings(TaxOfficeApiModel taxOfficeApiModel, CancellationToken token = default);
    }
}
