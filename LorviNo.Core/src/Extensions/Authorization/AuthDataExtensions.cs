/*
 * Copies authorization tokens and user details between the networking response model and the app's
 * stored AuthorizationData. Each call builds new objects, with the user rebuilt as a nested
 * object.
 */
using NetworkingAuth = LorviNo.Networking.Models.Responses.Authentication;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Extensions.Authorization
{
    public static class AuthDataExtensions
    {
        /// <summary>
        /// Token fields copy one to one; the networking User is rebuilt as an AuthorizationUser,
        /// with ProfileUrl renamed ProfilePhotoUrl. data.User must not be null, since its fields
        /// are read directly.
        /// </summary>
        public static AuthorizationData ToPresentationModel(this NetworkingAuth.AuthData data)
            => new AuthorizationData
            {
                AccessToken = data.AccessToken,
                AccessTokenExpiresIn = data.AccessTokenExpiresIn,
                RefreshToken = data.RefreshToken,
                RefreshTokenExpiresIn = data.RefreshTokenExpiresIn,
                TokenDate = data.TokenDate,
                TokenType = data.TokenType,
                User = new AuthorizationUser
                {
                    ClientId = data.User.ClientId,
                    FirstName = data.User.FirstName,
                    LastName = data.User.LastName,
                    ProfilePhotoUrl = data.User.ProfileUrl,
                    Id = data.User.Id,
                    IsGlobalAgent = data.User.IsGlobalAgent,
                    NotificationChannel = data.User.NotificationChannel,
                    NotificationChannelVisibility = data.User.NotificationChannelVisibility,
                    UserId = data.User.UserId
                }
            };

        /// <summary>
        /// Converts the stored model back to the networking type: tokens copy one to one and the
        /// user is a new AuthUser filled from the fields listed below; data.User must be set here
        /// too.
        /// </summary>
        public static NetworkingAuth.AuthData ToNetworkingModel(this AuthorizationData data)
            => new NetworkingAuth.AuthData
            {
                AccessToken = data.AccessToken,
                AccessTokenExpiresIn = data.AccessTokenExpiresIn,
                RefreshToken = data.RefreshToken,
                RefreshTokenExpiresIn = data.RefreshTokenExpiresIn,
                TokenDate = data.TokenDate,
                TokenType = data.TokenType,
                User = new NetworkingAuth.AuthUser
                {
                    ClientId = data.User.ClientId,
                    FirstName = data.User.FirstName,
                    Id = data.User.Id,
                    IsGlobalAgent = data.User.IsGlobalAgent,
                    NotificationChannelVisibility = data.User.NotificationChannelVisibility,
                    NotificationChannel = data.User.NotificationChannel,
                    UserId = data.User.UserId
                }
            };
    }
}
