/*
 * Switches the app language when a language item is chosen. It stores a settings copy, shares it
 * with the networking layer, refreshes the text provider, waits briefly, then notifies the caller
 * through an optional callback.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Localization;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Resources;
using LorviNo.Networking.Helpers;

namespace LorviNo.Core.Commands.Wallet
{
    using Helpers.Settings;

    public class ChangeLanguageCommandBuilder : AsyncGuardedCommandBuilder<Language>
    {
        private readonly IUserDialogs _userDialogs;
        private readonly Action _onChanged;

        public ChangeLanguageCommandBuilder(IUserDialogs userDialogs, Action onChanged)
        {
            this._userDialogs = userDialogs;
            this._onChanged = onChanged;
        }

        protected override async Task ExecuteCommandAction(Language item)
        {
            // Builds a new data-model language from the chosen item, copying name, code and flag
            // URL.
            LorviNoSettings.Language = new Data.Models.Language()
            {
                Name = item.Name,
                LanguageCode = item.LanguageCode,
                FlagUrl = item.FlagUrl
            };

            // The networking settings get the same object that was just stored, so requests and UI
            // use the same language.
            LorviNo.Networking.Helpers.Settings.Language = LorviNoSettings.Language;

            ((Mvx.IoCProvider.Resolve<IMvxTextProvider>() as LorviNoResxTextProvider))?.OverrideLanguage();

            // Waits half a second before the callback runs.
            await Task.Delay(500);

            // The callback is optional, and a null action is skipped.
            _onChanged?.Invoke();
        }
    }
}
