/*
 * Holds a signed-in session (the tokens, their lifetimes and when they arrived) together with the
 * user's profile, plus the enum of sign-in methods.
 */
using System;

namespace LorviNo.Core.Data.Models
{
    /// <summary>
    /// The signed-in user's tokens, their lifetimes in seconds, when they were received, and the
    /// user.
    /// </summary>
    public class AuthorizationData
    {
        public string AccessToken { get; set; }
        /// <summary>
        /// Seconds counted from TokenDate. For example, with a value of 3600 the access token
        /// lapses one hour after TokenDate.
        /// </summary>
        public double AccessTokenExpiresIn { get; set; }
        public string RefreshToken { get; set; }
        public double RefreshTokenExpiresIn { get; set; }
        public DateTime TokenDate { get; set; }
        public string TokenType { get; set; }
        public AuthorizationUser User { get; set; }
        public bool IsCurrent { get; set; }
    }

    public class AuthorizationUser
    {
        public int Id { get; set; }
        public string UserId { get; set; }
        /// <summary>
        /// Nullable, so a user with no client id keeps null here rather than 0.
        /// </summary>
        public int? ClientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string ProfilePhotoUrl { get; set; }
        public bool IsGlobalAgent { get; set; }
        public NotificationChannel NotificationChannel { get; set; }
        public NotificationChannelVisibility NotificationChannelVisibility { get; set; }
    }

    /// <summary>
    /// How the user signed in.
    /// </summary>
    public enum LoginType
    {
        /// <summary>
        /// Being the first member, Other is the default value of an unset LoginType.
        /// </summary>
        Other,
        Email,
        Google,
        Firebase,
        Refresh
    }
}
