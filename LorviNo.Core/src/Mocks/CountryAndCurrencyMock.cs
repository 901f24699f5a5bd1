/*
 * Supplies process-wide lists of countries, currencies and languages, parsed from
 * semicolon-separated asset files, plus the current and default interface language. Each Lazy runs
 * its loader on first access and caches the result. This requires the IoC container to provide
 * ICoreAssetLoadService, and InstanceConfig.Current to be set, before any value is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MvvmCross;
using LorviNo.Core.Configuration;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Files;

namespace LorviNo.Core.Mocks
{
    public static class CountryAndCurrencyMock
    {
        /// <summary>
        /// With this Lazy constructor a loader exception is cached too, so a failed load rethrows
        /// on every later access.
        /// </summary>
        public static readonly Lazy<IReadOnlyList<Country>> Countries = new Lazy<IReadOnlyList<Country>>(LoadCountries);
        public static readonly Lazy<IReadOnlyList<Currency>> Currencies = new Lazy<IReadOnlyList<Currency>>(LoadCurrencies);
        public static readonly Lazy<IReadOnlyList<Language>> Languages = new Lazy<IReadOnlyList<Language>>(LoadLanguages);
        public static readonly Lazy<IReadOnlyList<Language>> SupportedInterfaceLanguages = new Lazy<IReadOnlyList<Language>>(LoadSupportedLanguages);
        /// <summary>
        /// The value is computed once, so a later change to LorviNoSettings.Language does not
        /// update it.
        /// </summary>
        public static readonly Lazy<Language> CurrentSupportedInterfaceLanguage = new Lazy<Language>(GetLanguage);
        public static readonly Lazy<Language> DefaultSupportedInterfaceLanguage = new Lazy<Language>(GetDefaultLanguage);

        private static List<Country> LoadCountries()
        {
            // Field 0 is the name and field 1, lowercased, forms the flag resource, so "France;FR"
            // gives "res:ic_flag_fr.png".
            return Mvx.IoCProvider.Resolve<ICoreAssetLoadService>().LoadAssetFile("countries.txt").Split('\n').Select(csv => csv.Split(';'))
                .Select(s => new Country {Name = s[0], FlagUrl = "res:ic_flag_" + s[1].ToLower() + ".png"}).ToList();
        }

        private static List<Currency> LoadCurrencies()
        {
            // This reads the same file as LoadLanguages. The last two characters of field 2 pick
            // the flag, so "en_GB" gives "res:ic_flag_gb.png".
            return Mvx.IoCProvider.Resolve<ICoreAssetLoadService>().LoadAssetFile("language_codes.txt").Split('\n').Select(csv => csv.Split(';'))
                .Select(s => new Currency {Name = s[1], FlagUrl = "res:ic_flag_" + s[2].Substring(s[2].Length - 2, 2).ToLower() + ".png"}).ToList();
        }

        private static List<Language> LoadLanguages()
        {
            return Mvx.IoCProvider.Resolve<ICoreAssetLoadService>().LoadAssetFile("language_codes.txt").Split('\n').Select(csv => csv.Split(';'))
                .Select(s => new Language {Name = s[1], LanguageCode = s[2], FlagUrl = "res:ic_flag_" + s[2].Substring(s[2].Length - 2, 2).ToLower() + ".png"}).ToList();
        }

        private static List<Language> LoadSupportedLanguages()
        {
            // Only lines whose field 2 code appears in SupportedLanguages are kept. Field 3 is
            // stripped of '\r' and '\n' before it becomes the resource name.
            return Mvx.IoCProvider.Resolve<ICoreAssetLoadService>().LoadAssetFile("supported_interface_languages.txt").Split('\n').Select(csv => csv.Split(';'))
                .Where(x => InstanceConfig.Current.SupportedLanguages.Contains(x[2])).Select(s => new Language {Name = s[1], LanguageCode = s[2], FlagUrl = "res:" + s[3].Replace("\r", string.Empty).Replace("\n", string.Empty) + ".png"}).ToList();
        }

        private static Language GetLanguage()
        {
            var settingsLanguage = LorviNoSettings.Language;
            // With no stored language, "en-US" becomes "en_US" and is matched as a substring of
            // each code. Without a match the first entry is used, and First throws on an empty
            // list.
            if (settingsLanguage is null)
            {
                var current = UserInterface.Culture;
                return SupportedInterfaceLanguages.Value.FirstOrDefault(l => l.LanguageCode.Contains(current.Name.Replace("-", "_"))) ??
                       SupportedInterfaceLanguages.Value.First();
            }
            return (Language)settingsLanguage;
        }

        private static Language GetDefaultLanguage()
        {
            // This ignores the stored setting and uses the thread's culture instead of
            // UserInterface.Culture, with the same fallback to the first entry.
            return SupportedInterfaceLanguages.Value.FirstOrDefault(l => l.LanguageCode.Contains(Thread.CurrentThread.CurrentCulture.Name.Replace("-", "_"))) ??
                   SupportedInterfaceLanguages.Value.First();
        }
    }
}
