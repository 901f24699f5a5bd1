/*
 * Wraps another authentication service and, after a successful sign-in call, stores the returned
 * authorization in the core settings and the networking settings. The three GetToken overloads and
 * ConfirmPin all pass their results through SaveToken, which makes the new user the current one
 * among the signed users. RefreshToken updates only the current authorization and the networking
 * copy. SignOut clears both settings after the inner service finishes. Every other call is
 * forwarded unchanged to the wrapped service.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.Authorization;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Networking.Models.Requests.Authentication;
using LorviNo.Networking.Models.Responses;
using AuthData = LorviNo.Networking.Models.Responses.Authentication.AuthData;

namespace LorviNo.Core.Services.Authentication.Decorators
{
    public class SettingsCacheAuthenticationServiceDecorator : IAuthenticationService
    {
        /// <summary>
        /// The inner service performs the actual requests; this class only adds local persistence
        /// around them.
        /// </summary>
        private readonly IAuthenticationService _authService;

        public SettingsCacheAuthenticationServiceDecorator(IAuthenticationService authService)
        {
            _authService = authService;
        }

        public async Task<Response<AuthorizationData>> GetToken(string login, string password, AuthType type, string token)
        {
            var response = await _authService.GetToken(login, password, type, token);
            return await SaveToken(response);
        }

        public async Task<Response<AuthorizationData>> RefreshToken()
        {
            var response = await _authService.RefreshToken();
            if (response.IsSuccess)
            {
                // Stamps the refreshed authorization with the local time before it is stored, so
                // the saved copy records when the token was obtained.
                response.Results.TokenDate = DateTime.Now;

                // Unlike SaveToken, this leaves the signed users list untouched, so the current
                // user entry stays as it was.
                LorviNoSettings.CurrentAuthorization = response.Results;
                // The networking layer keeps its own model of the authorization. The result is
                // converted and written both to the in-memory setting and to secure storage.
                var authData = response.Results.ToNetworkingModel();
                Networking.Helpers.Settings.Authorization = authData;
                await Networking.Helpers.Settings.SetSecureAuth(authData);
            }

            return response;
        }

        public async Task<Response<AuthorizationData>> ConfirmPin(string pinCode, string phoneNumber)
        {
            var response = await _authService.ConfirmPin(pinCode, phoneNumber);
            return await SaveToken(response);
        }

        public async Task<Response> RegisterUser(string login, string email, string password)
        {
            return await _authService.RegisterUser(login, email, password);
        }

        public async Task<Response> RegisterUser(string login, string email, string password, string phone, string name, string surname)
        {
            return await _authService.RegisterUser(login, email, password, phone, name, surname);
        }

        public Task<Response> LoginPhone(string phoneNumber)
        {
            return _authService.LoginPhone(phoneNumber);
        }

        public async Task<Response> RegisterUser(string phoneNumber)
        {
            return await _authService.RegisterUser(phoneNumber);
        }

        public async Task<Response> ResendSmsCode(string Prefix, string phoneNumber, CodeType codeType)
        {
            return await _authService.ResendSmsCode(Prefix, phoneNumber, codeType);
        }

        public async Task SignOut()
        {
            await _authService.SignOut();
            // Local settings are cleared only after the inner sign-out completes; if that call
            // throws, the stored authorization remains.
            RemoveToken();
        }

        public async Task<Response<AuthorizationData>> GetToken(string login, string password, AuthType authType)
        {
            var response = await _authService.GetToken(login, password, authType);
            return await SaveToken(response);
        }

        /// <summary>
        /// A failed response is returned unchanged and no settings are touched. The result is an
        /// already completed task wrapping the same response object.
        /// </summary>
        private Task<Response<AuthorizationData>> SaveToken(Response<AuthorizationData> response)
        {
            if (response.IsSuccess)
            {
                response.Results.TokenDate = DateTime.Now;

                LorviNoSettings.CurrentAuthorization = response.Results;
                // The earlier current user loses its flag before the new authorization is added as
                // current.
                var previousUser = LorviNoSettings.SignedUsers.FirstOrDefault(u => u.IsCurrent);
                if (previousUser != null)
                {
                    previousUser.IsCurrent = false;
                }

                response.Results.IsCurrent = true;
                // The new authorization is added to the signed users with its IsCurrent flag
                // already set to true.
                LorviNoSettings.AddUser(response.Results);
                var authData = response.Results.ToNetworkingModel();
                Networking.Helpers.Settings.Authorization = authData;
                // The secure-storage write is started without being awaited, so SaveToken returns
                // before that write finishes.
                Networking.Helpers.Settings.SetSecureAuth(authData);
            }

            return Task.FromResult(response);
        }

        private void RemoveToken()
        {
            // Clears the core settings and the networking authorization set in SaveToken.
            LorviNoSettings.ClearUsers();
            LorviNoSettings.CurrentAuthorization = null;
            Networking.Helpers.Settings.Authorization = null;
        }

        public async Task<Response<AuthorizationData>> GetToken(string token, AuthType authType)
        {
            var response = await _authService.GetToken(token, authType);
            return await SaveToken(response);
        }

        /// <summary>
        /// Login state comes only from the inner service and is not read from the cached settings.
        /// </summary>
        public async Task<bool> IsLoggedIn()
        {
            return await _authService.IsLoggedIn();
        }

        public async Task<Response> ResetPassword(string email)
        {
            return await _authService.ResetPassword(email);
        }

        public async Task<Response> DeleteAccount(string password)
        {
            return await _authService.DeleteAccount(password);
        }
    }
}
