/*
 * Handles the account lifecycle against the backend. The GetToken overloads return
 * AuthorizationData in a Response: from a login and password, from an existing token, or from both
 * together. RefreshToken renews that data. Registration, phone login, SMS resend, password reset
 * and account deletion return a bare Response that carries no payload. SignOut ends the session,
 * and IsLoggedIn reports whether one is active.
 */
using System.Threading.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Networking.Models.Requests.Authentication;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Services.Authentication
{
    public interface IAuthenticationService
    {
        Task<Response<AuthorizationData>> GetToken(string login, string password, AuthType authType);
        Task<Response<AuthorizationData>> GetToken(string token, AuthType authType);
        Task<Response<AuthorizationData>> GetToken(string login, string password, AuthType type, string token);
        Task<Response<AuthorizationData>> RefreshToken();
        /// <summary>
        /// Like the token calls, confirming a PIN for a phone number returns AuthorizationData.
        /// </summary>
        Task<Response<AuthorizationData>> ConfirmPin(string pinCode, string phoneNumber);

        Task<Response> RegisterUser(string login, string email, string password);
        Task<Response> RegisterUser(string login, string email, string password, string phone, string name, string surname);
        Task<Response> LoginPhone(string phoneNumber);
        /// <summary>
        /// This overload registers with a phone number alone, unlike the two credential-based
        /// overloads above.
        /// </summary>
        Task<Response> RegisterUser(string phoneNumber);
        Task<Response> ResendSmsCode(string phonePrefix, string phoneNumber, CodeType codeType);
        Task<Response> ResetPassword(string email);
        Task<Response> DeleteAccount(string password);


        Task SignOut();
        Task<bool> IsLoggedIn();
    }
}
