/*
 * Changes the user's password from the new-password screen. After hiding the keyboard, it checks
 * that the two new-password entries match, then sends the old and new passwords to the settings
 * service. On success the screen closes and the stored password-set flag becomes true; otherwise
 * the errors appear in a sidebar.
 */
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Settings.Profile
{
    public class HandleNewPasswordCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly NewPasswordViewModel _newPasswordViewModel;
        private readonly IUtilitiesService _utilitiesService;
        private readonly ISettingsService _settingsService;

        public HandleNewPasswordCommandBuilder(NewPasswordViewModel newPasswordViewModel, IUtilitiesService utilitiesService, ISettingsService settingsService)
            : base()
        {
            _newPasswordViewModel = newPasswordViewModel;
            _utilitiesService = utilitiesService;
            _settingsService = settingsService;
        }

        protected override async Task ExecuteCommandAction()
        {
            _utilitiesService.HideKeyboard();

            // Plain string comparison, so case and whitespace count: "abc" and "abc " differ. A
            // mismatch shows an error and sends no request.
            if (_newPasswordViewModel.Password != _newPasswordViewModel.RepeatPassword)
            {
                ShowSidebarMvxMessage.Publish(this, null, UserInterface.Password_NotMatch, SidebarType.Error, 6000);

                return;
            }

            var response = await _settingsService.ChangePassword(_newPasswordViewModel.OldPassword, _newPasswordViewModel.Password, new CancellationToken());

            if (response.IsSuccess)
            {
                _newPasswordViewModel.CloseCommand.Execute();
                // Set only after a successful change, so a failed request leaves the flag as it
                // was.
                LorviNoSettings.IsPasswordSet = true;
            }
            else
            {
                ShowSidebarMvxMessage.Publish(this, null, response.FormattedErrorMessages, SidebarType.Error, 6000);
            }
        }
    }
}
