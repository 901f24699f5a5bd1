/*
 * Request bodies for sign-in, token refresh, registration and account deletion, serialized by
 * Json.NET under the names in JsonProperty. Values are set only by constructors, and any member a
 * constructor does not set stays null. The constructor used decides TokenAuthRequest's grant type:
 * an AuthType maps through ToGrantType, and the phone-number constructor sets "phone".
 * RefreshTokenRequest always sends "refresh".
 */
using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Requests.Authentication
{
    /// <summary>
    /// Asks for a token: by login and password, by an outside sign-in token, or by phone number.
    /// GrantType tells the server which.
    /// </summary>
    public class TokenAuthRequest
    {
        /// <summary>
        /// Chains to the login constructor first, so login, password and grant type are set before
        /// the token is added.
        /// </summary>
        public TokenAuthRequest(string login, string password, AuthType type, string token)
            : this(login, password, type)
        {
            Token = token;
        }

        public TokenAuthRequest(string login, string password, AuthType type)
        {
            Login = login;
            Password = password;
            GrantType = ToGrantType(type);
        }

        /// <summary>
        /// Login, password and phone number stay null here; only the token and the grant type are
        /// sent with values.
        /// </summary>
        public TokenAuthRequest(string token, AuthType type)
        {
            Token = token;
            GrantType = ToGrantType(type);
        }

        public TokenAuthRequest(string phoneNumber)
        {
            PhoneNumber = phoneNumber;
            GrantType = "phone";
        }

        [JsonProperty("grantType")]
        public string GrantType { get; }

        [JsonProperty("login")]
        public string Login { get; }

        [JsonProperty("password")]
        public string Password { get; }

        [JsonProperty("token")]
        public string Token { get; }

        [JsonProperty("phoneNumber")]
        public string PhoneNumber { get; }

        /// <summary>
        /// KD, Google and Facebook map to the server's grant names. Any other AuthType value falls
        /// through to "password", the grant for a login with a password.
        /// </summary>
        private static string ToGrantType(AuthType type)
        {
            switch (type)
            {
                case AuthType.KD:
                    return "KD";
                case AuthType.Google:
                    return "google";
                case AuthType.Facebook:
                    return "facebook";
                default:
                    return "password";
            }
        }
    }

    public class RefreshTokenRequest
    {
        public RefreshTokenRequest(string refreshToken)
        {
            RefreshToken = refreshToken;
        }

        /// <summary>
        /// Computed on each read, so every refresh request serializes grantType as "refresh".
        /// </summary>
        [JsonProperty("grantType")]
        public string GrantType => "refresh";

        [JsonProperty("refreshToken")]
        public string RefreshToken { get; }
    }

    public class RegistrationRequest
    {
        public RegistrationRequest(string login, string email, string password)
        {
            Login = login;
            Email = email;
            Password = password;
        }

        public RegistrationRequest(string login, string email, string password, string name, string surname, string phone)
            : this(login, email, password)
        {
            Name = name;
            Surname = surname;
            Phone = phone;
        }

        /// <summary>
        /// Only the phone is set. Login, email, password, name and surname are written as JSON null
        /// under Json.NET's default null handling.
        /// </summary>
        public RegistrationRequest(string phone)
        {
            Phone = phone;
        }

        [JsonProperty("login")]
        public string Login { get; }

        [JsonProperty("email")]
        public string Email { get; }

        [JsonProperty("password")]
        public string Password { get; }

        [JsonProperty("name")]
        public string Name { get; }

        [JsonProperty("surname")]
        public string Surname { get; }

        [JsonProperty("phone")]
        public string Phone { get; }
    }

    public class DeleteAccountRequest
    {
        public DeleteAccountRequest(string password)
        {
            Password = password;
        }

        [JsonProperty("password")]
        public string Password { get; }
    }
}
