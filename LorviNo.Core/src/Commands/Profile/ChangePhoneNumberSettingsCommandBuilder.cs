/*
 * Opens the phone number editing screen with an empty navigation parameter, but only when the
 * instance configuration enables profile editing; otherwise the command returns without doing
 * anything.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Profile
{
    public class ChangePhoneNumberSettingsCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly UserProfileViewModel _userProfileViewModel;

        public ChangePhoneNumberSettingsCommandBuilder(UserProfileViewModel userProfileViewModel)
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

            await _userProfileViewModel.NavigateTo<ChangePhoneNumberViewModel, string>(string.Empty);
        }
    }
}
