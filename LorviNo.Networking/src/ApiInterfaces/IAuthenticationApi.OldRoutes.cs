using System.Threading;
using System.Threading.Tasks;
using Refit;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Configuration.ApiAttributes;
using LorviNo.Networking.Models.Requests.Authentication;
using LorviNo.Networking.Models.Responses.Authentication;

namespace LorviNo.Networking.ApiInterfaces
{
    /// <summary>
    ///     Defines the available authentication calls.
    /// </summary>
    [AuthApiDefinition]
    [Headers("Content-Type: application/json")]
    public interface IAuthenticationApi
    {
        /// <summary>
        ///     Gets a token pair (access and refresh token) based user's credentials.
        /// </summary>
        /// <param name="request">An object which has the client's authentication data like email, password, grant type, etc.</param>
        /// <returns> Task prepd with response object with a token pair or null</returns>
        [Post("/connect/token")]
        Task<AuthData> GetToken(TokenAuthRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        ///     Gets a new token pair (access and refresh token) based on a refresh token.
        /// </summary>
        /// <param name="request">An object which has the client's refresh token data.</param>
        /// <returns> Task prepd with response object with a token pair or null</returns>
        [Post("/connect/token")]
        Task<AuthData> RefreshToken(RefreshTokenRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        ///     Sends a user's data for registering.
        /// </summary>
        /// <param name="tokenAuthRequest">An object which has the user's registration data.</param>
        [Post("/connect/registerUser")]
        Task RegisterUser(RegistrationRequest tokenAuthRequest, CancellationToken cancellationToken = default);


        /// <summary>
        ///     Confirms a PIN code for the given phone number and gets a token pair.
        /// </summary>
        /// <param name="pinCode">The PIN code to confirm.</param>
        /// <param name="phoneNumber">The phone number the PIN code belongs to.</param>
        /// <returns> Task prepd with response object with a token pair or null</returns>
        [Post("/connect/confirmPin")]
        Task<AuthData> ConfirmPin(string pinCode, string phoneNumber, CancellationToken cancellationToken = default);

        /// <summary>
        ///     Requests a new SMS code for the given phone number.
        /// </summary>
        /// <param name="phonePrefix">The phone number prefix.</param>
        /// <param name="phoneNumber">The phone number.</param>
        /// <param name="codeType">The type of the code.</param>
        [Post("/connect/resendSmsCode")]
        Task ResendSmsCode(string phonePrefix, string phoneNumber, int codeType, CancellationToken cancellationToken = default);

        /// <summary>
        ///     Requests a password reset for the given email.
        /// </summary>
        /// <param name="email">The user's email.</param>
        [Post("/connect/resetPassword")]
        Task ResetPassword(string email, CancellationToken cancellationToken = default);

        /// <summary>
        /// Requests account deletion using a DeleteAccountRequest body. Like every call here, it
        /// goes through the interface's AuthApiDefinition attribute. That attribute names
        /// AuthClientHandler and a two-minute ApiTimeout, and the interface carries no bearer
        /// scheme header.
        /// </summary>
        [Post("/connect/deleteAccount")]
        Task DeleteAccount(DeleteAccountRequest passwordRequest, CancellationToken cancellationToken = default);
    }
}
