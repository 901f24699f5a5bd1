/*
 * Opens the shared email editing screen for the PayPal address, passing the user's current PayPal
 * email with the flag set to true; unlike the regular email command, it checks no profile-edit
 * setting.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Profile
{
    public class ChangePayPalEmailSettingsCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly UserProfileViewModel _userProfileViewModel;

        public ChangePayPalEmailSettingsCommandBuilder(UserProfileViewModel userProfileViewModel)
            : base()
        {
            _userProfileViewModel = userProfileViewModel;
        }

        protected override async Task ExecuteCommandAction()
        {
            var changeEmailNavigationData = new ChangeEmailNavigationData(_userProfileViewModel.UserInfo.EmailPayPal, true);

            await _userProfileViewModel.NavigateTo<ChangeEmailViewModel, ChangeEmailNavigationData>(changeEmailNavigationData);
        }
    }
}
