/*
 * Opens the contact settings info screen from the settings view model, passing an empty string as
 * the navigation parameter.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Profile
{
    public class OpenContactSettingsCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly SettingsViewModel _settingsViewModel;

        public OpenContactSettingsCommandBuilder(SettingsViewModel settingsViewModel)
        {
            _settingsViewModel = settingsViewModel;
        }

        protected override Task ExecuteCommandAction()
        {
            // Navigation is not awaited, so the completed task returned below does not reflect
            // whether it succeeded.
            _settingsViewModel.NavigateTo<ContactSettingsInfoViewModel,string>(string.Empty);

            return Task.FromResult(true);
        }
    }
}
