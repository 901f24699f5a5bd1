/*
 * Maps the sign-in reply through explicit JSON names. AuthData carries the two tokens with their
 * lifetimes and wraps the signed-in user in AuthUser. TokenDate starts as the local time at
 * construction, so a reply without tokenDate keeps the moment it was deserialised, and one with it
 * overwrites that. AuthUser has both an integer Id and a string UserId, plus a ClientId that is
 * null when absent. It also has the same notification channel and visibility pair that
 * TasksResponse carries.
 */
using System;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Authentication
{
    /// <summary>
    /// A token pair with its lifetimes in seconds and the signed-in user. TokenDate is when the
    /// token was received.
    /// </summary>
    public class AuthData
    {
        [JsonProperty("accessToken")]
        public string AccessToken { get; set; }

        [JsonProperty("accessTokenExpiresIn")]
        public double AccessTokenExpiresIn { get; set; }

        [JsonProperty("refreshToken")]
        public string RefreshToken { get; set; }

        [JsonProperty("refreshTokenExpiresIn")]
        public double RefreshTokenExpiresIn { get; set; }

        [JsonProperty("tokenDate")]
        public DateTime TokenDate { get; set; } = DateTime.Now;

        [JsonProperty("tokenType")]
        public string TokenType { get; set; }

        [JsonProperty("user")]
        public AuthUser User { get; set; }
    }

    public class AuthUser
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("userId")]
        public string UserId { get; set; }

        [JsonProperty("clientId")]
        public int? ClientId { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("profileUrl")]
        public string ProfileUrl { get; set; }

        [JsonProperty("isGlobalAgent")]
        public bool IsGlobalAgent { get; set; }

        [JsonProperty("notificationChannel")]
        public NotificationChannel NotificationChannel { get; set; }

        [JsonProperty("notificationChannelVisibility")]
        public NotificationChannelVisibility NotificationChannelVisibility { get; set; }
    }
}
