/*
 * Declares the authentication endpoints as a Refit interface, and Refit builds the implementation
 * from the route attributes. The endpoints cover issuing and refreshing tokens, registration,
 * phone PIN confirmation, resending an SMS code, password reset and account removal. The calls are
 * independent and share no state here, and each one takes an optional CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;
using Refit;
using LorviNo.Networking.Configuration.ApiAttributes;
using LorviNo.Networking.Models.Requests.Authentication;
using LorviNo.Networking.Models.Responses.Authentication;

namespace LorviNo.Networking.ApiInterfaces
{
    [AuthApiDefinition]
    public interface IAuthenticationApi
    {
        /// <summary>
        /// GetToken and RefreshToken post to the same path, so only the serialized request body
        /// tells a login apart from a refresh.
        /// </summary>
        [Post("/api/token")]
        Task<AuthData> GetToken([Body] TokenAuthRequest request, CancellationToken cancellationToken = default);

        [Post("/api/token")]
        Task<AuthData> RefreshToken([Body] RefreshTokenRequest request, CancellationToken cancellationToken = default);

        [Post("/api/register")]
        Task RegisterUser([Body] RegistrationRequest tokenAuthRequest, CancellationToken cancellationToken = default);

        [Get("/api/phoneConfirm?PinCode={pinCode}&PhoneNumber={phoneNumber}")]
        Task<AuthData> ConfirmPin(string pinCode, string phoneNumber, CancellationToken cancellationToken = default);

        /// <summary>
        /// codeType is sent as a raw integer in the query string, so an enum value must be cast
        /// before the call.
        /// </summary>
        [Get("/api/resendSmsCode?phonePrefix={phonePrefix}&phoneNumber={phoneNumber}&codeType={codeType}")]
        Task ResendSmsCode(string phonePrefix, string phoneNumber, int codeType, CancellationToken cancellationToken = default);

        [Get("/api/resetPassword?email={email}")]
        Task ResetPassword(string email, CancellationToken cancellationToken = default);

        [Delete("/api/remove")]
        Task DeleteAccount([Body] DeleteAccountRequest passwordRequest, CancellationToken cancellationToken = default);
    }
}
