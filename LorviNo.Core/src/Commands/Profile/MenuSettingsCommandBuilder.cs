/*
 * Opens the settings screen from the main view model and hides the bottom panel.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Profile
{
    public class MenuSettingsCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly MainViewModel _mainViewModel;

        public MenuSettingsCommandBuilder(MainViewModel mainViewModel)
            : base()
        {
            _mainViewModel = mainViewModel;
        }

        protected override Task ExecuteCommandAction()
        {
            // Not awaited, so the bottom panel is hidden right after navigation starts; if
            // ShowBottomPanel has no handler, the null-conditional call skips the hiding.
            _mainViewModel.NavigateTo<SettingsViewModel, string>(string.Empty);
            _mainViewModel.ShowBottomPanel?.Invoke(false, null);
            return Task.FromResult(true);
        }
    }
}
