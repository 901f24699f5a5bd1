using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Xamarin.Essentials;
using LorviNo.Core.Data.Filters;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Helpers.Settings
{
    /// <summary>
    /// The app's saved settings, kept in the device's preferences: the signed-in user and the
    /// other signed accounts, the chosen language, the task filters and the user's choices.
    /// </summary>
    public class LorviNoSettings : ILorviNoSettings
    {
        /// <summary>
        /// Filled on first read and kept for the process lifetime, so later reads never go back to
        /// preferences; changes to the list persist only through SaveUsers.
        /// </summary>
        private static List<AuthorizationData> _signedUsers;

        /// <summary>
        /// Lets callers reach these static settings through the interface.
        /// </summary>
        public static ILorviNoSettings Instance { get; } = new LorviNoSettings();

        bool ILorviNoSettings.IsWorker => IsWorker;

        /// <summary>
        /// A worker is a user signed in on behalf of a client.
        /// </summary>
        public static bool IsWorker => CurrentAuthorization?.User?.ClientId != null;

        /// <summary>
        /// Read back as the same object as its entry among the signed users, when it has one; a
        /// new value of that user (a refreshed token) takes the entry's place and its flag.
        /// </summary>
        public static AuthorizationData CurrentAuthorization
        {
            get
            {
                var current = Read<AuthorizationData>(nameof(CurrentAuthorization));
                // Returning the list's own entry makes a change to it, such as IsCurrent, show in
                // both places.
                return SignedUsers.FirstOrDefault(u => u.User?.Id == current?.User?.Id) ?? current;
            }
            set
            {
                // A null value skips the list, and Write then removes the stored key.
                var index = value == null ? -1 : SignedUsers.FindIndex(u => u.User?.Id == value.User?.Id);
                // The same object as the entry means there is nothing to replace; a different
                // object for the same user takes its place and inherits its IsCurrent flag.
                if (index >= 0 && SignedUsers[index] != value)
                {
                    value.IsCurrent = SignedUsers[index].IsCurrent;
                    SignedUsers[index] = value;
                    SaveUsers();
                }

                // Stored whether or not the user is in the list; a user outside it lives only
                // under this key.
                Write(nameof(CurrentAuthorization), value);
            }
        }

        public static AuthorizationData Authorization => CurrentAuthorization;

        /// <summary>
        /// With nothing stored, a new empty list is used; it is written only when SaveUsers runs.
        /// </summary>
        public static List<AuthorizationData> SignedUsers =>
            _signedUsers ??= Read<List<AuthorizationData>>(nameof(SignedUsers)) ?? new List<AuthorizationData>();

        public static void AddUser(AuthorizationData user)
        {
            // Removing first keeps one entry per user id, and the re-added user moves to the end.
            SignedUsers.RemoveAll(u => u.User?.Id == user.User?.Id);
            SignedUsers.Add(user);
            SaveUsers();
        }

        public static void SaveUsers()
        {
            Write(nameof(SignedUsers), SignedUsers);
        }

        public static void ClearUsers()
        {
            // CurrentAuthorization is left as it is.
            SignedUsers.Clear();
            SaveUsers();
        }

        public static Language Language
        {
            get => Read<Language>(nameof(Language));
            set => Write(nameof(Language), value);
        }

        public static LoginType LoginType
        {
            // Stored as JSON text; with no key saved, Other.
            get => Get(nameof(LoginType), LoginType.Other);
            set => Set(nameof(LoginType), value);
        }

        /// <summary>
        /// With none saved, a new default set of filters.
        /// </summary>
        public static TasksFilters Filters
        {
            get => Read<TasksFilters>(nameof(Filters)) ?? new TasksFilters();
            set => Write(nameof(Filters), value);
        }

        public static bool IsMapVisible
        {
            get => Get(nameof(IsMapVisible), true);
            set => Set(nameof(IsMapVisible), value);
        }

        public static string PushId
        {
            // Kept as a plain string, not JSON, so it must be read and written with Preferences
            // directly rather than through Get and Set.
            get => Preferences.Get(nameof(PushId), null);
            set => Preferences.Set(nameof(PushId), value);
        }

        public static NotificationChannelVisibility NotificationChannelVisibility
        {
            get => Get(nameof(NotificationChannelVisibility), NotificationChannelVisibility.All);
            set => Set(nameof(NotificationChannelVisibility), value);
        }

        public static bool IsWalletGuideInitialized
        {
            get => Get(nameof(IsWalletGuideInitialized), false);
            set => Set(nameof(IsWalletGuideInitialized), value);
        }

        public static bool IsChatGuideInitialized
        {
            get => Get(nameof(IsChatGuideInitialized), false);
            set => Set(nameof(IsChatGuideInitialized), value);
        }

        public static bool IsChatStartInitialized
        {
            get => Get(nameof(IsChatStartInitialized), false);
            set => Set(nameof(IsChatStartInitialized), value);
        }

        public static bool IsPasswordSet
        {
            get => Get(nameof(IsPasswordSet), false);
            set => Set(nameof(IsPasswordSet), value);
        }

        public static string FirstPassword
        {
            get => Preferences.Get(nameof(FirstPassword), null);
            set => Preferences.Set(nameof(FirstPassword), value);
        }

        public static bool ChatSystemMessagesVisible
        {
            get => Get(nameof(ChatSystemMessagesVisible), true);
            set => Set(nameof(ChatSystemMessagesVisible), value);
        }

        /// <summary>
        /// How far from a task location, in meters, the user may be to do it.
        /// </summary>
        public static double CurrentRadius
        {
            // 0 until a value is set.
            get => Get(nameof(CurrentRadius), 0d);
            set => Set(nameof(CurrentRadius), value);
        }

        public static string RequiredAppVersion
        {
            // "notset" until the server's value is stored.
            get => Preferences.Get(nameof(RequiredAppVersion), "notset");
            set => Preferences.Set(nameof(RequiredAppVersion), value);
        }

        public static string RequirediOSAppVersion
        {
            get => Preferences.Get(nameof(RequirediOSAppVersion), "notset");
            set => Preferences.Set(nameof(RequirediOSAppVersion), value);
        }

        /// <summary>
        /// Values pass through JSON, so a key must be read the same way it was written; a plain
        /// string stored by Preferences.Set may not parse here.
        /// </summary>
        private static T Get<T>(string key, T defaultValue)
        {
            var json = Preferences.Get(key, null);
            return json == null ? defaultValue : JsonConvert.DeserializeObject<T>(json);
        }

        private static void Set<T>(string key, T value)
        {
            Preferences.Set(key, JsonConvert.SerializeObject(value));
        }

        private static T Read<T>(string key) where T : class
        {
            return Get<T>(key, null);
        }

        /// <summary>
        /// A null value removes the key, so a later Read gives null rather than a stored "null".
        /// </summary>
        private static void Write<T>(string key, T value) where T : class
        {
            if (value == null)
            {
                Preferences.Remove(key);
            }
            else
            {
                Set(key, value);
            }
        }
    }
}
