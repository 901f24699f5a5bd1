/*
 * Opens the language selection screen from the user profile view model, with an empty navigation
 * parameter.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Core.ViewModels.Wallet;

namespace LorviNo.Core.Commands.Profile
{
    public class ChangeLanguageSettingsCommandBuilder : AsyncGuardedCommandBuilder
    {
        private UserProfileViewModel _userProfileViewModel;

        public ChangeLanguageSettingsCommandBuilder(UserProfileViewModel userProfileViewModel)
            : base()
        {
            _userProfileViewModel = userProfileViewModel;
        }

        protected override Task ExecuteCommandAction()
        {
            // The navigation is not awaited, and a completed task is returned at once, so the
            // command finishes before the navigation does.
            _userProfileViewModel.NavigateTo<ChangeLanguageViewModel, string>(string.Empty);
            return Task.FromResult(true);
        }
    }
}
