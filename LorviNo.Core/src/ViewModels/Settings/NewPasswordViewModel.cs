/*
 * Holds the old password received by navigation and the new password pair entered on screen.
 * HandlePasswordChangeCommand builds a fresh command on each read from this view model and the two
 * services, so the command works on whatever values these properties hold at that time.
 */
using MvvmCross.Commands;
using LorviNo.Core.Commands.Settings.Profile;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Settings
{
    public class NewPasswordViewModel : BaseApplicationMvxViewModel<string>
    {
        private readonly IUtilitiesService _utilitiesService;
        private readonly ISettingsService _settingsService;

        public NewPasswordViewModel(
            IUtilitiesService utilitiesService, ISettingsService settingsService)
        {
            _utilitiesService = utilitiesService;
            _settingsService = settingsService;
        }

        public IMvxCommand HandlePasswordChangeCommand
            => new HandleNewPasswordCommandBuilder(
                    this,
                    _utilitiesService,
                    _settingsService)
                .BuildCommand();

        public override void Prepare(string parameter)
        {
            // The navigation parameter is taken as the old password.
            OldPassword = parameter;
        }

        public string OldPassword { get; set; }

        public string Password { get; set; }

        public string RepeatPassword { get; set; }
    }
}
