/*
 * Builds a single shared configuration object for the app. Each string setting pairs a built-in
 * default with a value held in the AppCenter region. A resolver property returns that value,
 * unless it contains the marker text APPCENTER, in which case it returns the default. Feature
 * switches are fixed constants exposed through read-only properties. LoadConfig turns the resolved
 * strings into menu lists, a language list and optional profile-view flags, and passes the API
 * address to ApiConfiguration; those lists stay null until it runs. The static notification-hub
 * members choose dev or prod values from DevPush.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using LorviNo.Core.Helpers;
using LorviNo.Core.Models.Menu;
using LorviNo.Networking.Configuration;

namespace LorviNo.Core.Configuration
{
    public class InstanceConfig
    {
        /// <summary>
        /// Matching uses string.Contains, which is ordinal and case-sensitive, so "appcenter" in
        /// lower case would not trigger the fallback.
        /// </summary>
        private const string _appcenterPrefix = "APPCENTER";

        private string _apiAddressDefault => "https://dev-app.portal.example";

        /// <summary>
        /// The current _appCenterUrl lacks the marker, so it is used as-is; any value containing
        /// APPCENTER would fall back to _apiAddressDefault. LoadConfig passes the result to
        /// ApiConfiguration.
        /// </summary>
        private string _apiAddress => _appCenterUrl.Contains(_appcenterPrefix) ? _apiAddressDefault : _appCenterUrl;

        private string _azureAppIdDefault => "<DEFAULT_AZURE_APP_ID>";

        /// <summary>
        /// The resolver properties that follow use the same pattern: the AppCenter field if it
        /// lacks the marker, otherwise the default just above it.
        /// </summary>
        private string _azureAppId => _appcenterAzureAppId.Contains(_appcenterPrefix)
            ? _azureAppIdDefault
            : _appcenterAzureAppId;

        private string _mapsApiKeDefault => "<DEFAULT_MAPS_API_KEY>";

        private string _mapsApiKey => _appcenterMapsApiKey.Contains(_appcenterPrefix)
            ? _mapsApiKeDefault
            : _appcenterMapsApiKey;

        private string _pushSenderIdDefault => "<DEFAULT_PUSH_SENDER_ID>";

        private string _pushSenderId => _appcenterPushSenderId.Contains(_appcenterPrefix)
            ? _pushSenderIdDefault
            : _appcenterPushSenderId;

        private string _googleSignInKeyDefault =>
            "<GOOGLE_SIGN_IN_CLIENT_ID>";

        /// <summary>
        /// The current _appcenterGoogleSignInKey text contains the marker, so GoogleSignInKey
        /// resolves to _googleSignInKeyDefault.
        /// </summary>
        private string _googleSignInKey => _appcenterGoogleSignInKey.Contains(_appcenterPrefix)
            ? _googleSignInKeyDefault
            : _appcenterGoogleSignInKey;

        private string _agentWorkerMenuDefault => "Profile";

        /// <summary>
        /// Menus are semicolon-separated MenuType names, parsed in LoadConfig. With the current
        /// field text, both menus resolve to just "Profile".
        /// </summary>
        private string _agentWorkerMenu => _appcenterAgentWorkerMenuItems.Contains(_appcenterPrefix)
            ? _agentWorkerMenuDefault
            : _appcenterAgentWorkerMenuItems;

        /// <summary>
        /// Used only when _appcenterAgentMenuItems contains the marker; the current field "Profile"
        /// does not, so this longer list is not applied.
        /// </summary>
        private string _agentMenuDefault => "Profile;Achievements;Wallet;Learning;Help;Settings";
        private string _agentMenu => _appcenterAgentMenuItems.Contains(_appcenterPrefix)
            ? _agentMenuDefault
            : _appcenterAgentMenuItems;

        private string _termsUrlDefault => "http://www.lorvino.com/privacy-policy/";
        private string _termsUrl => _appcenterTerms.Contains(_appcenterPrefix) ? _termsUrlDefault : _appcenterTerms;

        private string _advancedProfileViewSettingsBagDefault => string.Empty;

        /// <summary>
        /// The current AppCenter text contains the marker, so this resolves to the empty default.
        /// LoadConfig then skips parsing, and HasAdvancedProfileViewSettings is false. A non-empty
        /// value must be a JSON array of 0/1 entries.
        /// </summary>
        private string _advancedProfileViewSettingsBag =>
            _appcenterAdvancedProfileViewSettingsBag.Contains(_appcenterPrefix)
                ? _advancedProfileViewSettingsBagDefault
                : _appcenterAdvancedProfileViewSettingsBag;

        private string _supportedLanguagesDefault => "en_GB;pl_PL;de_DE;ja_JP;cs_CZ;sk_SK";

        /// <summary>
        /// The current AppCenter list has no marker, so SupportedLanguages gets its three codes,
        /// not the six in the default.
        /// </summary>
        private string _supportedLanguages => _appcenterSupportedLanguages.Contains(_appcenterPrefix)
            ? _supportedLanguagesDefault
            : _appcenterSupportedLanguages;

        private string _rulesDownloadLinkDefault => "https://google.com";

        private string _rulesDownloadLink => _appcenterRulesDownloadLink.Contains(_appcenterPrefix)
            ? _rulesDownloadLinkDefault
            : _appcenterRulesDownloadLink;

        /// <summary>
        /// The feature switches below are constants, so changing one means editing this class. Each
        /// public property of matching meaning returns one of them.
        /// </summary>
        private bool _deleteAccountEnabled => false;

        private bool _simpleStartScreenEnabled => false;

        private bool _startScreenEnabled => false;

        private bool _resetPasswordEnabled => false;

        private bool _smsEnabled => false;

        private bool _isLoginByLogin => true;

        private bool _editProfileEnabled => false;

        private bool _payPalEmailEnabled => false;

        private bool _payPalWithdrawEnabled => false;

        private bool _disableFakeGPSCheck => false;

        private bool _usesSMSAutofill => true;

        private bool _usesCustomCamera => false;

        private bool _usesFastCustomCamera => false;

        private bool _isMapDefaultView => false;

        private bool _chatInputEnabled => true;

        private bool _twoColorDueTime => false;

        private bool _searchButtonOnMap => false;

        private bool _autoAIClick => false;

        private bool _usesValueMarkers => false;

        private bool _changePasswordEnabled => true;

        private bool _biggerPicturesEnabled => false;

        private bool _splitLocationsIntoTasks => false;

        private bool _isHero => false;

        /// <summary>
        /// Chooses between the dev and prod notification hub names and connection strings in the
        /// NotificationHub region.
        /// </summary>
        private bool _devPush => false;

        #region AppCenter Values

        /* ********************************** API ADDRESS ********************************** */
        private string _appCenterUrl = "https://app.portal.example";

        /// <summary>
        /// The marker check inspects these values. A field whose text holds APPCENTER is ignored in
        /// favour of its default.
        /// </summary>
        private string _appcenterAzureAppId = "<AZURE_APP_ID>";

        private string _appcenterMapsApiKey = "<MAPS_API_KEY>";

        private string _appcenterPushSenderId = "<PUSH_SENDER_ID>";

        private string _appcenterGoogleSignInKey = "{{APPCENTERGOOGLESIGNINKEY}}";
        private string _appcenterAgentWorkerMenuItems = "Profile";
        private string _appcenterAgentMenuItems = "Profile";
        private string _appcenterTerms = "{{APPCENTERTERMSURL}}";
        private string _appcenterAdvancedProfileViewSettingsBag = "[{{APPCENTERTERADVANCEDPROFILEVIEWSETTINGSBAG}}]";
        private string _appcenterSupportedLanguages = "en_GB;pl_PL;de_DE";
        private string _appcenterRulesDownloadLink = "https://portal.example/web/rules";

        #endregion

        private static InstanceConfig _current;

        /// <summary>
        /// Created on first access. This getter does not call LoadConfig, so the list and bag
        /// properties remain null until LoadConfig runs; ApplicationSetup.Initialize makes that
        /// call.
        /// </summary>
        public static InstanceConfig Current => _current ??= new InstanceConfig();

        /// <summary>
        /// Assigned only by LoadConfig; each call replaces the list with a new instance.
        /// </summary>
        public List<MenuType> AgentWorkerMenuPositions { get; private set; }

        public List<MenuType> AgentMenuPositions { get; private set; }

        /// <summary>
        /// Its public setter lets callers overwrite the list LoadConfig built.
        /// </summary>
        public List<string> SupportedLanguages { get; set; }

        public bool StartScreenEnabled => _startScreenEnabled;

        public bool SimpleStartScreenEnabled => _simpleStartScreenEnabled;

        public bool ResetPasswordEnabled => _resetPasswordEnabled;

        public bool SmsEnabled => _smsEnabled;

        public bool IsLoginByLogin => _isLoginByLogin;

        public bool ProfileEditEnabled => _editProfileEnabled;

        public bool PayPalEmailEnabled => _payPalEmailEnabled;

        public bool PayPalWithdrawEnabled => _payPalWithdrawEnabled;

        public string GoogleSignInKey => _googleSignInKey;

        public string AzureAppId => _azureAppId;

        public string MapsApiKey => _mapsApiKey;

        public string PushSenderId => _pushSenderId;

        public string TermsUrl => _termsUrl;

        public bool DeleteAccountEnabled => _deleteAccountEnabled;

        public bool DisableFakeGPSCheck => _disableFakeGPSCheck;

        public bool UsesSMSAutofill => _usesSMSAutofill;

        public bool UsesCustomCamera => _usesCustomCamera;

        public bool UsesFastCustomCamera => _usesFastCustomCamera;

        public bool IsMapDefaultView => _isMapDefaultView;

        /// <summary>
        /// Tests the resolved string, not the parsed object, so it agrees with the condition
        /// LoadConfig uses to decide whether to parse.
        /// </summary>
        public bool HasAdvancedProfileViewSettings => !_advancedProfileViewSettingsBag.Equals(string.Empty);

        /// <summary>
        /// Stays null unless LoadConfig ran while the resolved bag was non-empty.
        /// </summary>
        public AdvancedProfileViewSettings AdvancedProfileViewSettingsBag { get; private set; }

        public bool ChatInputEnabled => _chatInputEnabled;

        public bool TwoColorDueTime => _twoColorDueTime;

        public bool SearchButtonOnMap => _searchButtonOnMap;

        public string RulesDownloadLink => "https://portal.example/web/rules";

        public string PrivacyDownloadLink => "https://portal.example/web/privacy-policy";

        public bool AutoAIClick => _autoAIClick;

        public bool UsesValueMarkers => _usesValueMarkers;

        public bool ChangePasswordEnabled => _changePasswordEnabled;

        public bool BiggerPicturesEnabled => _biggerPicturesEnabled;

        public bool SplitLocationsIntoTasks => _splitLocationsIntoTasks;

        public bool IsHero => _isHero;

        public bool DevPush => _devPush;

        /// <summary>
        /// Rebuilds every derived value from the resolved strings and finally passes the API
        /// address to the networking layer. Both menus share one MenuType parser.
        /// </summary>
        public void LoadConfig()
        {
            // Split(';') keeps empty entries. For example, "Profile;;Help" yields an empty item,
            // which the enum parse rejects, so it is dropped.
            var agentWorkerMenu = _agentWorkerMenu.Split(';').ToList();
            var agentMenu = _agentMenu.Split(';').ToList();
            AgentWorkerMenuPositions = ParseAgentWorkerMenuItems(agentWorkerMenu);
            AgentMenuPositions = ParseAgentWorkerMenuItems(agentMenu);
            // When the bag is empty this is skipped and the previous
            // AdvancedProfileViewSettingsBag value is kept, which is null on the first call.
            if (!_advancedProfileViewSettingsBag.Equals(string.Empty))
            {
                AdvancedProfileViewSettingsBag = ParseAdvancedProfileViewSettings(_advancedProfileViewSettingsBag);
            }

            // Entries are not checked: "en_GB;pl_PL;de_DE" becomes three strings, and empty
            // segments stay in the list.
            SupportedLanguages = _supportedLanguages.Split(';').ToList();
            
            ApiConfiguration.SetUrl(_apiAddress);
        }


        /// <summary>
        /// Keeps input order and duplicates. A name that is not a MenuType member is skipped
        /// without error.
        /// </summary>
        private List<MenuType> ParseAgentWorkerMenuItems(List<string> input)
        {
            var agentWorkerMenuList = new List<MenuType>();
            foreach (var item in input)
            {
                if (ParseMenuType(item, out var menuTypeItem))
                {
                    agentWorkerMenuList.Add(menuTypeItem);
                }
            }

            return agentWorkerMenuList;
        }

        private bool ParseMenuType(string menu, out MenuType menuTypeItem)
        {
            // This is Enum.TryParse without ignoreCase, so names must match in case. A numeric
            // string also succeeds, even for a number with no named member.
            return Enum.TryParse(menu, out menuTypeItem);
        }

        /// <summary>
        /// Each entry must be a single 0 or 1 digit, because every '1' and '0' character becomes
        /// true or false. For example, "[1,0,1]" becomes "[true,false,true]", yielding three flags,
        /// and eight trues are then appended to reach eleven.
        /// </summary>
        private AdvancedProfileViewSettings ParseAdvancedProfileViewSettings(string input)
        {
            var s = input.Replace("1", "true").Replace("0", "false");
            var settingsBag = JsonConvert.DeserializeObject<List<bool>>(s);

            // With more than 11 entries this count is negative, so the loop does not run and
            // Take(11) drops the extras.
            var howManySettingsDidntCome = 11 - settingsBag.Count();
            for (int i = 0; i < howManySettingsDidntCome; i++)
            {
                settingsBag.Add(true);
            }

            // Position in this list sets meaning: index 0 is NameEditable and index 10 is
            // PasswordEditable.
            return new AdvancedProfileViewSettings(settingsBag.Take(11).ToList());
        }

        #region NotificationHub

        public static string NotificationHubName
        {
            get
            {
                // Reading Current here creates the singleton if needed, but the choice depends
                // only on the DevPush constant.
                return Current.DevPush ? NotificationHubNameDev : NotificationHubNameProd;
            }
        }

        public static string NotificationChannelName { get; set; } = "DefaultChannel";

        public static string NotificationHubNameDev { get; set; } = "kd-d";
        
        public static string NotificationHubNameProd { get; set; } = "kd-p";

        public static string ListenConnectionString
        {
            // Uses the same DevPush switch as NotificationHubName, so the hub name and connection
            // string always come from the same environment.
            get { return Current.DevPush ? ListenConnectionStringDev : ListenConnectionStringProd; }
        }

        public static string ListenConnectionStringDev { get; set; } = "Endpoint=sb://dev-hub-namespace.servicebus.windows.net/;SharedAccessKeyName=DefaultFullSharedAccessSignature;SharedAccessKey=<DEV_SHARED_ACCESS_KEY>";

        public static string ListenConnectionStringProd { get; set; } = "Endpoint=sb://prod-hub-namespace.servicebus.windows.net/;SharedAccessKeyName=DefaultFullSharedAccessSignature;SharedAccessKey=<PROD_SHARED_ACCESS_KEY>";

        public static string DebugTag { get; set; } = "XamarinNotify";

        public static string[] SubscriptionTags { get; set; } = new string[] { "default" };

        /// <summary>
        /// The FCM body nests $(messageParam) under data.message; the APNs body below nests it
        /// under aps.alert.
        /// </summary>
        public static string FCMTemplateBody { get; set; } = "{\"data\":{\"message\":\"$(messageParam)\"}}";

        public static string APNTemplateBody { get; set; } = "{\"aps\":{\"alert\":\"$(messageParam)\"}}";

        #endregion
        /// <summary>
        /// A read-only view over eleven profile flags. The list reference is stored as given and
        /// its length is not checked, so a shorter list makes the higher-index properties throw
        /// when read. Inserting a flag shifts the meaning of every later index.
        /// </summary>
        public class AdvancedProfileViewSettings
        {
            public AdvancedProfileViewSettings(IList<bool> settings)
            {
                _settings = settings;
            }

            private IList<bool> _settings;

            public bool NameEditable => _settings[0];
            public bool EmailVisible => _settings[1];
            public bool EmailEditable => _settings[2];
            public bool PayPalEmailVisible => _settings[3];
            public bool PayPalEmailEditable => _settings[4];
            public bool PhoneVisible => _settings[5];
            public bool PhoneEditable => _settings[6];
            public bool GenderVisible => _settings[7];
            public bool GenderEditable => _settings[8];
            public bool PasswordVisible => _settings[9];
            public bool PasswordEditable => _settings[10];
        }
    }
}
