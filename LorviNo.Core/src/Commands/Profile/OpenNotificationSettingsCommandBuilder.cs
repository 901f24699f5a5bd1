/*
 * Opens the notification settings screen from the settings view model with an empty parameter. The
 * navigation is started but not awaited, and an already-completed task is returned, so the command
 * ends at once.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Profile
{
    public class OpenNotificationSettingsCommandBuilder : AsyncGuardedCommandBuilder
    {
        private SettingsViewModel _settingsViewModel;

        public OpenNotificationSettingsCommandBuilder(SettingsViewModel settingsViewModel)
            : base()
        {
            _settingsViewModel = settingsViewModel;
        }

        protected override Task ExecuteCommandAction()
        {
            _settingsViewModel.NavigateTo<NotificationsSettingsViewModel, string>(string.Empty);
            return Task.FromResult(true);
        }
    }
}
