/*
 * Opens the name editing screen, prefilled with the user's current full name, only when the
 * instance configuration allows profile editing; otherwise nothing happens.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Profile
{
    public class ChangeNameSettingsCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly UserProfileViewModel _userProfileViewModel;

        public ChangeNameSettingsCommandBuilder(UserProfileViewModel userProfileViewModel)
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

            // FullName is read when the command runs, so the screen receives whatever name the
            // profile holds at that moment.
            await _userProfileViewModel.NavigateTo<ChangeNameViewModel, string>(_userProfileViewModel.FullName);
        }
    }
}
