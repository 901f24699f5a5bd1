/*
 * Wraps the settings endpoints of the remote API behind calls that report failure through a
 * returned Response instead of throwing. Each method gives IRestService.Execute a lambda that
 * picks one ISettingsApi call, and converts any exception into a Response carrying only the
 * exception message. Typed getters usually copy just Results into a fresh Response<T>, while posts
 * and a few getters hand back the rest service's Response as is. AddPhoto first reads a local file
 * through the MvvmCross async file store and uploads it from inside the read callback. No state is
 * kept between calls besides the two injected dependencies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Plugin.File;
using Refit;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Extensions.Tasks;
using LorviNo.Core.Models.Settings;
using LorviNo.Core.Resources;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Requests.Settings;
using LorviNo.Networking.Models.Responses;
using Address = LorviNo.Networking.Models.Requests.Settings.Address;
using UrlResponse = LorviNo.Networking.ApiInterfaces.UrlResponse;

namespace LorviNo.Core.Services.Settings
{
    /// <summary>
    /// Holds no per-call state, so every method depends only on its arguments and the two injected
    /// services.
    /// </summary>
    public class SettingsService : ISettingsService
    {
        /// <summary>
        /// Performs the actual HTTP calls; every endpoint goes through its Execute overloads, with
        /// or without a result type.
        /// </summary>
        private readonly IRestService _restService;
        /// <summary>
        /// Used only by AddPhoto to open the local image file.
        /// </summary>
        private readonly IMvxFileStoreAsync _fileStoreAsync;

        /// <summary>
        /// Neither dependency is null-checked here; a null one only fails on first use inside a try
        /// block and comes back as an error Response.
        /// </summary>
        public SettingsService(IRestService restService, IMvxFileStoreAsync fileStoreAsync)
        {
            _restService = restService;
            _fileStoreAsync = fileStoreAsync;
        }

        public async Task<Response<RegisteredAddress>> GetRegisteredAddress(CancellationToken token)
        {
            try
            {
                // If Execute returns null, reading result.Results throws a NullReferenceException,
                // which the catch below turns into an error Response.
                var result = await _restService.Execute<ISettingsApi, RegisteredAddress>(api => api.GetRegisteredAddress(token));
                // Only Results is carried into the new Response; any other information on result
                // is not passed to the caller.
                return new Response<RegisteredAddress>(result.Results);
            }
            catch (Exception ex)
            {
                // The null! only silences the nullable warning; callers must look at the error
                // message, not the data, to detect failure.
                return new Response<RegisteredAddress>(null!)
                    .AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response<Address>> GetCurrentAddress(CancellationToken token)
        {
            try
            {
                // Same wrap-and-rewrap pattern as GetRegisteredAddress, for the current address
                // endpoint.
                var result = await _restService.Execute<ISettingsApi, Address>(api => api.GetCurrentAddress(token));
                return new Response<Address>(result.Results);
            }
            catch (Exception ex)
            {
                return new Response<Address>(null!)
                    .AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response<Address>> GetCorrespondenceAddress(CancellationToken token)
        {
            try
            {
                // Same pattern again, for the correspondence address endpoint.
                var result = await _restService.Execute<ISettingsApi, Address>(api => api.GetCorrespondenceAddress(token));
                return new Response<Address>(result.Results);
            }
            catch (Exception ex)
            {
                return new Response<Address>(null!)
                    .AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response> PostRegisteredAddress(RegisteredAddress registeredAddress, CancellationToken token = default)
        {
            try
            {
                // The rest service's Response is returned unchanged, so any status or errors it
                // set reach the caller.
                return await _restService.Execute<ISettingsApi>(api =>
                    api.PostRegisteredAddress(registeredAddress, token));
            }
            catch (ApiException ex)
            {
                // Refit's ApiException is caught first, but both handlers keep only the message,
                // so callers see the same shape either way.
                return new Response()
                    .AddErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                return new Response()
                    .AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response> PostCurrentAddress(Address address, CancellationToken token = default)
        {
            try
            {
                // Same pass-through as PostRegisteredAddress, sending the current address.
                return await _restService.Execute<ISettingsApi>(api =>
                    api.PostCurrentAddress(address, token));
            }
            catch (ApiException ex)
            {
                return new Response()
                    .AddErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                return new Response()
                    .AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response> PostCorrespondenceAddress(Address address, CancellationToken token = default)
        {
            try
            {
                // Same pass-through, sending the correspondence address.
                return await _restService.Execute<ISettingsApi>(api =>
                    api.PostCorrespondenceAddress(address, token));
            }
            catch (ApiException ex)
            {
                return new Response()
                    .AddErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                return new Response()
                    .AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response> PostNotificationSetting(Notification notification, CancellationToken token = default)
        {
            try
            {
                // Only the Id and the enabled flag of the presentation model are sent; no other
                // Notification data reaches the server.
                var request = new NotificationSettingRequest
                {
                    Id = notification.Id,
                    Enabled = notification.IsEnabled
                };

                return await _restService.Execute<ISettingsApi>(api => api.PostNotificationsSetting(request, token));
            }
            catch (Exception ex)
            {
                return new Response()
                    .AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response<TaxOfficeApiModel>> GetTaxOfficeSettings(CancellationToken token = default)
        {
            try
            {
                // Fetches the tax office settings and rewraps Results as the address getters do.
                var response = await _restService.Execute<ISettingsApi, TaxOfficeApiModel>(api => api.GetTaxOfficeSettings(token));
                return new Response<TaxOfficeApiModel>(response.Results);
            }
            catch (Exception ex)
            {
                return new Response<TaxOfficeApiModel>(null!)
                    .AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response> UpdateTaxOfficeSettings(TaxOfficeApiModel taxOfficeApiModel, CancellationToken token = default)
        {
            try
            {
                // The model is posted exactly as given; no fields are filled in or validated here.
                return await _restService.Execute<ISettingsApi>(api =>
                    api.PostTaxOfficeSettings(taxOfficeApiModel,token));
            }
            catch (Exception ex)
            {
                return new Response()
                    .AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response<List<Notification>>> GetNotificationsSettings(CancellationToken token = default)
        {
            try
            {
                var notifications = await _restService.Execute<ISettingsApi, List<NotificationSettingsApiModel>>(api =>
                    api.GetNotificationsSettings(token));
                // The null-conditional gives a null list instead of an exception when Results is
                // null; otherwise each API model is converted in order, so three items in produce
                // three Notification objects.
                return new Response<List<Notification>>(notifications.Results?.Select(n => n.ToPresentationModel()).ToList());
            }
            catch (Exception ex)
            {
                return new Response<List<Notification>>(null!)
                    .AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response<List<Voivodeship>>> GetVoivodeships(int countryId, CancellationToken token = default)
        {
            try
            {
                // countryId is passed straight through to select which voivodeships are returned.
                var response = await _restService.Execute<ISettingsApi, List<Voivodeship>>(api => api.GetVoivodeships(countryId, token));
                return new Response<List<Voivodeship>>(response.Results);
            }
            catch (Exception ex)
            {
                // Unlike the address getters, the error Response is built with the parameterless
                // constructor.
                return new Response<List<Voivodeship>>().AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response<List<Country>>> GetCountries(CancellationToken token = default)
        {
            try
            {
                // Countries take no filter; the list is rewrapped like the other getters.
                var response = await _restService.Execute<ISettingsApi, List<Country>>(api => api.GetCountries(token));
                return new Response<List<Country>>(response.Results);
            }
            catch (Exception ex)
            {
                return new Response<List<Country>>().AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response<UserInfo>> GetUserInfo(CancellationToken token = default)
        {
            try
            {
                var result = await _restService.Execute<ISettingsApi, UserInfo>(api => api.GetUserInfo(token));
                // Only result is null-checked; a null Results throws here and is reported through
                // the catch.
                if (result != null && string.IsNullOrEmpty(result.Results.ProfileUrl))
                {
                    // A missing or empty profile URL is replaced with a fixed resource key, so
                    // callers always receive a non-empty ProfileUrl on success.
                    result.Results.ProfileUrl = "res:profile_placeholder";
                }
                    
                // The rest service's Response is returned directly rather than rewrapped, keeping
                // whatever else it carries.
                return result;
            }
            catch (Exception ex)
            {
                return new Response<UserInfo>().AddErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Every field is optional; whatever the caller leaves out is sent as null or as the
        /// UserInfo default.
        /// </summary>
        public async Task<Response> PostUserInfo(
            string? name = null,
            string? surname = null,
            string? email = null,
            string? paypalEmail = null,
            string? phone = null,
            string? photoUrl = null,
            string? pesel = null,
            GenderType? gender = null,
            DateTimeOffset? dateOfBirth = null,
            CancellationToken token = default)
        {
            try
            {
                var userInfo = new UserInfo
                {
                    Name = name,
                    Surname = surname,
                    Email = email,
                    EmailPayPal = paypalEmail,
                    Phone = phone,
                    ProfileUrl = photoUrl,
                    Pesel = pesel
                };
                
                // Gender and DateOfBirth are assigned only when supplied, since UserInfo holds
                // them as non-nullable values.
                if (gender.HasValue)
                {
                    userInfo.Gender = gender.Value;
                }

                if (dateOfBirth.HasValue)
                {
                    userInfo.DateOfBirth = dateOfBirth.Value;
                }
                
                return await _restService.Execute<ISettingsApi>(api => api.PostUserInfo(userInfo, token));
            }
            catch (ApiException ex)
            {
                // The null-conditional makes a missing body count as no match; the check is a
                // case-sensitive substring test, and a match swaps the raw message for the
                // localized data-taken text.
                if (ex.Content?.Contains("taken") == true)
                    return new Response()
                        .AddErrorMessage(UserInterface.DataTaken_Error);
                
                return new Response()
                    .AddErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                return new Response()
                    .AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response> ChangePassword(string oldPassword, string newPassword, CancellationToken token = default)
        {
            try
            {
                // Both passwords go into one request body; nothing here compares them or checks
                // their strength.
                var passwordData = new PasswordData
                {
                    OldPassword = oldPassword,
                    NewPassword = newPassword
                };
                
                return await _restService.Execute<ISettingsApi>(api => api.ChangePassword(passwordData, token));
            }
            catch (ApiException ex)
            {
                return new Response()
                    .AddErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                return new Response()
                    .AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response<UrlResponse>> AddPhoto(string filePath, string fileName, AppUserImageType type, CancellationToken token = default)
        {
            // Created up front so the catch blocks and the final return have a value even when the
            // callback never runs; in that case an error message is added to it.
            var response = new Response<UrlResponse>();
            
            try
            {
                // The callback returns the upload's IsSuccess, so read is false either when the
                // file cannot be opened or when the upload fails.
                var read = await _fileStoreAsync.TryReadBinaryFileAsync(filePath, async stream1 =>
                {
                    // The stream is disposed when the callback ends, which is after the awaited
                    // upload has finished reading it.
                    using var stream = stream1;
                    // The content type is passed as an empty string; the file name given by the
                    // caller is used as the part's name.
                    var file = new StreamPart(stream, fileName, "");
                    // The enum is sent as its integer value, and response is replaced by whatever
                    // the upload returned.
                    response = await _restService.Execute<ISettingsApi, UrlResponse>(api => api.AddPhoto(file, (int)type, token));
                    return response.IsSuccess;
                });
                // Traced cases: upload ok gives read true, so the response is returned; upload
                // failed gives read false with a failing response that keeps its own errors; file
                // never read leaves the initial successful response, which gets this message.
                if (!read && response.IsSuccess)
                    return response.AddErrorMessage("The photo file could not be read.");
                return response;
            }
            catch (ApiException ex)
            {
                // The message is added to whichever response the variable holds when the exception
                // escapes.
                return response.AddErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                return response.AddErrorMessage(ex.Message);
            }
        }

        public async Task<Response<Stream>> GetPhoto(string photoPath, CancellationToken token = default)
        {
            try
            {
                // The stream from the API is returned unchanged inside the rest service's Response
                // and is not disposed here.
                return await _restService.Execute<ISettingsApi, Stream>(api => api.GetPhoto(photoPath, token));
            }
            catch (ApiException ex)
            {
                // On failure the Response has no stream, only the exception message.
                return new Response<Stream>().AddErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                return new Response<Stream>().AddErrorMessage(ex.Message);
            }
        }
    }
}
