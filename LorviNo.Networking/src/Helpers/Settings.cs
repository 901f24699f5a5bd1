/*
 * Stores the networking layer's login and language as JSON text under fixed keys in
 * Xamarin.Essentials Preferences. The login can also be written as JSON under the same key in
 * SecureStorage, a separate store, through the async pair. The Authorization property and the
 * secure copy are written only through their own members, so this class does not keep them in
 * step.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Essentials;
using LorviNo.Core.Data.Models;
using LorviNo.Networking.Models.Responses.Authentication;

namespace LorviNo.Networking.Helpers
{
    /// <summary>
    /// The saved login and language of the networking layer, kept in the app's preferences; the
    /// login is also kept in secure storage.
    /// </summary>
    public static class Settings
    {
        private const string AuthorizationKey = "networking_authorization";
        private const string LanguageKey = "networking_language";

        /// <summary>
        /// Each get deserializes the preference again, so every read returns a new object; changing
        /// its fields does not save them without assigning it back.
        /// </summary>
        public static AuthData Authorization
        {
            get => Read<AuthData>(AuthorizationKey);
            set => Write(AuthorizationKey, value);
        }

        public static Language Language
        {
            get => Read<Language>(LanguageKey);
            set => Write(LanguageKey, value);
        }

        public static Task SetSecureAuth(AuthData authData)
        {
            return SecureStorage.SetAsync(AuthorizationKey, JsonConvert.SerializeObject(authData));
        }

        public static async Task<AuthData> GetSecureAuth()
        {
            var json = await SecureStorage.GetAsync(AuthorizationKey);
            // A missing secure entry gives null rather than calling the deserializer.
            return json == null ? null : JsonConvert.DeserializeObject<AuthData>(json);
        }

        private static T Read<T>(string key) where T : class
        {
            var json = Preferences.Get(key, null);
            return json == null ? null : JsonConvert.DeserializeObject<T>(json);
        }

        private static void Write<T>(string key, T value) where T : class
        {
            // Null removes the key, so a later Read finds nothing and returns null.
            if (value == null)
            {
                Preferences.Remove(key);
            }
            else
            {
                Preferences.Set(key, JsonConvert.SerializeObject(value));
            }
        }
    }
}
