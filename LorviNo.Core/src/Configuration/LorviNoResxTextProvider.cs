/*
 * A resx text provider that takes its culture from the saved language setting and looks up keys
 * across several resource managers. Both constructors apply the setting at once, and
 * OverrideLanguage reapplies it after the setting changes. GetText builds a dotted key and returns
 * the first non-empty match.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using MvvmCross.Plugin.ResxLocalization;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Configuration
{
    public class LorviNoResxTextProvider : MvxResxTextProvider
    {

        public LorviNoResxTextProvider(IList<ResourceManager> resourceManagers)
            : base(resourceManagers)
        {
            ChangeLanguageThroughSettings();
        }

        public LorviNoResxTextProvider(ResourceManager resourceManager) : base(resourceManager)
        {
            ChangeLanguageThroughSettings();
        }

        private void ChangeLanguageThroughSettings()
        {
            var language = LorviNoSettings.Language;

            // With no saved language, the resource class follows the device culture and
            // CurrentLanguage is left unchanged.
            if (language == null)
            {
                UserInterface.Culture = CultureInfo.CurrentCulture;
                return;
            }

            // Converts codes such as "pl_PL" into the hyphenated form "pl-PL" used by culture
            // names.
            CurrentLanguage = new CultureInfo(language.LanguageCode.Replace("_", "-"));
            UserInterface.Culture = CurrentLanguage;
        }

        public void OverrideLanguage()
        {
            ChangeLanguageThroughSettings();
        }

        public override string GetText(string namespaceKey, string typeKey, string name)
        {
           
            // Example: namespace "Core", type "Login" and name "Title" give "Core.Login.Title"; a
            // null or empty part is left out along with its dot.
            var key = name;

            if (!String.IsNullOrEmpty(typeKey))
            {
                key = typeKey + "." + key;
            }
            if (!String.IsNullOrEmpty(namespaceKey))
            {
                key = namespaceKey + "." + key;
            }

            // Managers are tried in list order. An empty string counts as missing, and null is
            // returned only when no manager has the key.
            foreach (var _resourceManager in _resourceManagers)
            {
                var result = _resourceManager.GetString(key, CurrentLanguage);
                if (!string.IsNullOrEmpty(result))
                    return result;
            }
            return null;
        }
    }
}
