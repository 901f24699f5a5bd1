/*
 * Opens the email editing screen with the user's current email, but only when the instance
 * configuration allows profile editing; otherwise the command ends silently.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Profile
{
    public class ChangeEmailSettingsCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly UserProfileViewModel _userProfileViewModel;

        public ChangeEmailSettingsCommandBuilder(UserProfileViewModel userProfileViewModel)
            : base()
        {
            _userProfileViewModel = userProfileViewModel;
        }

        protected override async Task ExecuteCommandAction()
        {
            if (!InstanceConfig.Current.ProfileEditEnabled)
            {
                return;
            }

            // The false flag sets this navigation apart from the PayPal email command, which opens
            // the same view model with true.
            var changeEmailNavigationData = new ChangeEmailNavigationData(_userProfileViewModel.UserInfo.Email, false);

            await _userProfileViewModel.NavigateTo<ChangeEmailViewModel, ChangeEmailNavigationData>(changeEmailNavigationData);
        }
    }
}
