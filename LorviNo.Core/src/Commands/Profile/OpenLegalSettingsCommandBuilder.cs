/*
 * Opens TaxSettingsInfoViewModel from the settings view model, passing an empty string as the
 * navigation parameter.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Profile
{
    public class OpenLegalSettingsCommandBuilder : AsyncGuardedCommandBuilder
    {
        private SettingsViewModel _settingsViewModel;

        public OpenLegalSettingsCommandBuilder(SettingsViewModel settingsViewModel)
        {
            _settingsViewModel = settingsViewModel;
        }

        protected override Task ExecuteCommandAction()
        {
            // Navigation is not awaited, so the completed task returned below does not reflect
            // whether it succeeded.
            _settingsViewModel.NavigateTo<TaxSettingsInfoViewModel, string>(string.Empty);

            return Task.FromResult(true);
        }
    }
}
