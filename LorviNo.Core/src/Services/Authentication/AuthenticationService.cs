/*
 * Wraps the authentication endpoints of IAuthenticationApi in IRestService calls and turns each
 * outcome into a Response or Response<AuthorizationData>, so failures inside the try blocks come
 * back as error messages rather than exceptions. The public overloads build a TokenAuthRequest or
 * RegistrationRequest and pass it to one private GetToken or RegisterUser, which holds the shared
 * status-code mapping. On success, token calls map the AuthData results to a presentation model
 * and store only the login type in LorviNoSettings. SignOut clears CurrentAuthorization, and
 * IsLoggedIn reads it. RefreshToken can only succeed once CurrentAuthorization holds a refresh
 * token, which this class never assigns itself.
 */
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.Authorization;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Resources;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Requests.Authentication;
using LorviNo.Networking.Models.Responses;
using LorviNo.Networking.Models.Responses.Authentication;
using Response = LorviNo.Networking.Models.Responses.Response;

namespace LorviNo.Core.Services.Authentication
{
    /// <summary>
    /// Service working with authentication and authorization
    /// </summary>
    public class AuthenticationService : IAuthenticationService
    {
        private readonly IRestService _restService;

        /// <summary>
        /// All network calls go through the injected rest service. This class holds no other state,
        /// and session data lives in LorviNoSettings.
        /// </summary>
        public AuthenticationService(IRestService restService)
        {
            _restService = restService;
        }

        /// <summary>
        /// Overload that sends an extra token along with the credentials. How these fields are
        /// serialised is up to TokenAuthRequest, and the private GetToken does the call and maps
        /// the errors.
        /// </summary>
        public async Task<Response<AuthorizationData>> GetToken(string login, string password, AuthType type, string token)
        {
            TokenAuthRequest tokenAuthRequest = new TokenAuthRequest(login, password, type, token);

            return await GetToken(tokenAuthRequest);
        }

        public async Task<Response<AuthorizationData>> RefreshToken()
        {
            // The null-conditional covers both a missing authorization object and one with no
            // refresh token. In either case no request is sent, and the caller gets the
            // bad-login-data message.
            if (LorviNoSettings.CurrentAuthorization?.RefreshToken == null)
            {
                return new Response<AuthorizationData>()
                    .AddErrorMessage(UserInterface.Response_BadLoginData);
            }

            // The grant type used at the login-type step below comes from this request object, not
            // from the stored authorization.
            var refreshTokenRequest = new RefreshTokenRequest(LorviNoSettings.CurrentAuthorization.RefreshToken);

            try
            {
                // A new CancellationToken is never cancelled, so callers cannot abort this request
                // through this method; the same pattern is repeated in every endpoint call below.
                var authData =
                    await _restService.Execute<IAuthenticationApi, AuthData>(api =>
                        api.RefreshToken(refreshTokenRequest, new CancellationToken()));

                // The mapped authorization is returned to the caller but not written to
                // LorviNoSettings here, so persisting the new session is left to whoever receives
                // it.
                var authorizationData =
                    authData.Results.ToPresentationModel();

                // Save login type
                LorviNoSettings.LoginType = GetLoginType(refreshTokenRequest.GrantType);

                return new Response<AuthorizationData>(
                    authorizationData);
            }
            catch (Refit.ApiException exception)
            {
                // For a refresh, 400 means the stored token was rejected, so the message is
                // token-invalid rather than the bad-login-data text GetToken uses. 502 maps to
                // server-not-responding, and any other status falls back to the exception text.
                if (exception.StatusCode == HttpStatusCode.BadRequest)
                {
                    return new Response<AuthorizationData>(null)
                        .AddErrorMessage(UserInterface.Response_TokenInvalid);
                }

                if (exception.StatusCode == HttpStatusCode.BadGateway)
                {
                    return new Response<AuthorizationData>(null)
                        .AddErrorMessage(UserInterface.Response_ServerNotResponding);
                }

                return new Response<AuthorizationData>(null)
                    .AddErrorMessage(exception.Message);
            }
            catch (System.Exception exception)
            {
                // Any other failure inside the try, such as a connection or deserialisation error,
                // is returned with its raw exception message.
                return new Response<AuthorizationData>(null)
                    .AddErrorMessage(exception.Message);
            }
        }

        /// <summary>
        /// Maps a grant-type string by exact, case-sensitive match, and null or any unlisted value
        /// yields LoginType.Other. For example, "google" gives Google, but "Google" gives Other.
        /// </summary>
        private static LoginType GetLoginType(string typeString)
        {
            switch (typeString)
            {
                case "KD":
                    return LoginType.Email;

                case "google":
                    return LoginType.Google;

                case "refresh":
                    return LoginType.Refresh;

                default:
                    return LoginType.Other;
            }
        }

        /// <summary>
        /// Exchanges a PIN and phone number for authorization data. Unlike the token paths, it
        /// records LoginType.Refresh directly instead of mapping a grant type.
        /// </summary>
        public async Task<Response<AuthorizationData>> ConfirmPin(string pinCode, string phoneNumber)
        {
            try
            {
                var authData =
                    await _restService.Execute<IAuthenticationApi, AuthData>(api =>
                        api.ConfirmPin(pinCode, phoneNumber, new CancellationToken()));

                var authorizationData =
                    authData.Results.ToPresentationModel();

                // Save login type
                LorviNoSettings.LoginType = LoginType.Refresh;

                return new Response<AuthorizationData>(
                    authorizationData);
            }
            catch (Refit.ApiException exception)
            {
                if (exception.StatusCode == HttpStatusCode.BadRequest)
                {
                    return new Response<AuthorizationData>(null)
                        .AddErrorMessage(UserInterface.Response_TokenInvalid);
                }

                if (exception.StatusCode == HttpStatusCode.BadGateway)
                {
                    return new Response<AuthorizationData>(null)
                        .AddErrorMessage(UserInterface.Response_ServerNotResponding);
                }

                // 403 is handled only on the PIN paths. Here and in ResendSmsCode it yields the
                // same PIN-denied message.
                if (exception.StatusCode == HttpStatusCode.Forbidden)
                {
                    return new Response<AuthorizationData>(null)
                        .AddErrorMessage(UserInterface.Corona_PinDenied);
                }


                return new Response<AuthorizationData>(null)
                    .AddErrorMessage(exception.Message);
            }
            catch (System.Exception exception)
            {
                return new Response<AuthorizationData>(null)
                    .AddErrorMessage(exception.Message);
            }
        }

        /// <summary>
        /// This overload, the six-argument one and the phone-only one each build a
        /// RegistrationRequest and share the private RegisterUser, so all three get the same error
        /// mapping.
        /// </summary>
        public async Task<Response> RegisterUser(string login, string email, string password)
        {
            RegistrationRequest registrationRequest = new RegistrationRequest(login, email, password);

            return await RegisterUser(registrationRequest);
        }

        public async Task<Response> RegisterUser(string login, string email, string password, string phone, string name, string surname)
        {
            // The constructor takes name and surname before phone, unlike this method's parameter
            // order, so the arguments are reordered here.
            RegistrationRequest registrationRequest = new RegistrationRequest(login, email, password, name,
                surname, phone);

            return await RegisterUser(registrationRequest);
        }

        /// <summary>
        /// On success the rest service's Response is returned unchanged. 400 maps to bad login
        /// data, 502 to server-not-responding, and other statuses to the exception text.
        /// </summary>
        private async Task<Response> RegisterUser(RegistrationRequest request)
        {
            // Call the endpoint
            try
            {
                return await _restService.Execute<IAuthenticationApi>(api =>
                    api.RegisterUser(request, new CancellationToken()));
            }
            catch (Refit.ApiException exception)
            {
                if (exception.StatusCode == HttpStatusCode.BadRequest)
                {
                    return new Response()
                        .AddErrorMessage(UserInterface.Response_BadLoginData);
                }

                if (exception.StatusCode == HttpStatusCode.BadGateway)
                {
                    return new Response()
                        .AddErrorMessage(UserInterface.Response_ServerNotResponding);
                }

                return new Response<AuthorizationData>(null)
                    .AddErrorMessage(exception.Message);
            }
            catch (System.Exception exception)
            {
                return new Response()
                    .AddErrorMessage(exception.Message);
            }
        }

        public async Task<Response> RegisterUser(string phoneNumber)
        {
            RegistrationRequest registrationRequest = new RegistrationRequest(phoneNumber);

            return await RegisterUser(registrationRequest);
        }

        /// <summary>
        /// codeType is sent as its integer value, so the numeric values of CodeType are what reach
        /// the endpoint.
        /// </summary>
        public async Task<Response> ResendSmsCode(string phonePrefix, string phoneNumber, CodeType codeType)
        {
            // Call the endpoint
            try
            {
                return await _restService.Execute<IAuthenticationApi>(api =>
                    api.ResendSmsCode(phonePrefix, phoneNumber, (int) codeType, new CancellationToken()));
            }
            catch (Refit.ApiException exception)
            {
                if (exception.StatusCode == HttpStatusCode.BadRequest)
                {
                    return new Response()
                        .AddErrorMessage(UserInterface.Response_TokenInvalid);
                }

                if (exception.StatusCode == HttpStatusCode.BadGateway)
                {
                    return new Response()
                        .AddErrorMessage(UserInterface.Response_ServerNotResponding);
                }

                // 499 has no named HttpStatusCode member, so it is compared through a cast.
                if (exception.StatusCode == (HttpStatusCode) 499)
                {
                    return new Response()
                        .AddErrorMessage(UserInterface.Corona_NoDataInSystem);
                }

                if (exception.StatusCode == HttpStatusCode.Forbidden)
                {
                    return new Response()
                        .AddErrorMessage(UserInterface.Corona_PinDenied);
                }

                return new Response()
                    .AddErrorMessage(exception.Message);
            }
            catch (System.Exception exception)
            {
                return new Response()
                    .AddErrorMessage(exception.Message);
            }
        }

        /// <summary>
        /// Only clears local session state and sends nothing to the server. After this call,
        /// IsLoggedIn reports false and RefreshToken returns its bad-login-data error.
        /// </summary>
        public Task SignOut()
        {
            LorviNoSettings.CurrentAuthorization = null;
            LorviNoSettings.LoginType = LoginType.Other;

            // Task.FromResult gives an already-completed task, which fits the Task return type
            // without making the method async.
            return Task.FromResult(true);
        }

        public async Task<Response<AuthorizationData>> GetToken(string login, string password, AuthType authType)
        {
            TokenAuthRequest tokenAuthRequest = new TokenAuthRequest(login, password, authType);

            return await GetToken(tokenAuthRequest);
        }

        public async Task<Response<AuthorizationData>> GetToken(string token, AuthType authType)
        {
            TokenAuthRequest tokenAuthRequest = new TokenAuthRequest(token, authType);

            return await GetToken(tokenAuthRequest);
        }

        /// <summary>
        /// The Response&lt;AuthorizationData&gt; from GetToken is returned as a plain Response, so
        /// callers of this method see only success or error messages.
        /// </summary>
        public async Task<Response> LoginPhone(string phoneNumber)
        {
            TokenAuthRequest tokenAuthRequest = new TokenAuthRequest(phoneNumber);

            return await GetToken(tokenAuthRequest);
        }


        /// <summary>
        /// Shared by every public GetToken overload and LoginPhone. It is the only path that checks
        /// 401, which it reports as an inactive user, while 400 means bad login data and 502
        /// server-not-responding.
        /// </summary>
        private async Task<Response<AuthorizationData>> GetToken(TokenAuthRequest tokenAuthRequest)
        {
            try
            {
                var authData =
                    await _restService.Execute<IAuthenticationApi, AuthData>(api =>
                        api.GetToken(tokenAuthRequest, new CancellationToken()));

                var authorizationData =
                    authData.Results.ToPresentationModel();

                // Save login type
                LorviNoSettings.LoginType = GetLoginType(tokenAuthRequest.GrantType);

                return new Response<AuthorizationData>(
                    authorizationData);
            }
            catch (Refit.ApiException exception)
            {
                if (exception.StatusCode == HttpStatusCode.BadRequest)
                {
                    return new Response<AuthorizationData>(null)
                        .AddErrorMessage(UserInterface.Response_BadLoginData);
                }

                if (exception.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return new Response<AuthorizationData>(null)
                        .AddErrorMessage(UserInterface.Login_Inactive_User);
                }

                if (exception.StatusCode == HttpStatusCode.BadGateway)
                {
                    return new Response<AuthorizationData>(null)
                        .AddErrorMessage(UserInterface.Response_ServerNotResponding);
                }

                return new Response<AuthorizationData>(null)
                    .AddErrorMessage(exception.Message);
            }
            catch (System.Exception exception)
            {
                return new Response<AuthorizationData>(null)
                    .AddErrorMessage(exception.Message);
            }
        }

        /// <summary>
        /// 404 maps to user-does-not-exist. 502 has no case here and falls back to the exception
        /// message, unlike the token and registration paths.
        /// </summary>
        public async Task<Response> ResetPassword(string email)
        {
            // Call the endpoint
            try
            {
                return await _restService.Execute<IAuthenticationApi>(api =>
                    api.ResetPassword(email, new CancellationToken()));
            }
            catch (Refit.ApiException exception)
            {
                if (exception.StatusCode == HttpStatusCode.BadRequest)
                {
                    return new Response()
                        .AddErrorMessage(UserInterface.Response_BadLoginData);
                }

                if (exception.StatusCode == HttpStatusCode.NotFound)
                {
                    return new Response()
                        .AddErrorMessage(UserInterface.Response_UserDoesNotExist);
                }

                return new Response()
                    .AddErrorMessage(exception.Message);
            }
            catch (System.Exception exception)
            {
                return new Response()
                    .AddErrorMessage(exception.Message);
            }
        }

        /// <summary>
        /// Login state is just whether an authorization object is stored. Token expiry is not
        /// checked, so a stale token still counts as logged in.
        /// </summary>
        public Task<bool> IsLoggedIn()
        {
            return Task.FromResult(LorviNoSettings.CurrentAuthorization != null);
        }

        /// <summary>
        /// Delete account
        /// </summary>
        public async Task<Response> DeleteAccount(string password)
        {
            try
            {
                // The request is built inside the try, so an exception from its constructor is
                // also returned as an error Response.
                var request = new DeleteAccountRequest(password);

                // Call the endpoint
                return await _restService.Execute<IAuthenticationApi>(api =>
                    api.DeleteAccount(request, new CancellationToken()));
            }
            catch (Refit.ApiException exception)
            {
                if (exception.StatusCode == HttpStatusCode.BadRequest)
                {
                    return new Response()
                        .AddErrorMessage(UserInterface.Response_BadLoginData);
                }

                // Shares the 400 and 404 messages with ResetPassword, so a wrong password is
                // reported with the bad-login-data text.
                if (exception.StatusCode == HttpStatusCode.NotFound)
                {
                    return new Response()
                        .AddErrorMessage(UserInterface.Response_UserDoesNotExist);
                }

                return new Response()
                    .AddErrorMessage(exception.Message);
            }
            catch (System.Exception exception)
            {
                return new Response()
                    .AddErrorMessage(exception.Message);
            }
        }
    }
}
