/*
 * Sets the profile's gender to female both locally and through the settings service. Settings are
 * reloaded when the request succeeds, and the formatted errors appear in a sidebar when it fails.
 */
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Networking.Models.Requests.Settings;

namespace LorviNo.Core.Commands.Profile
{
    public class SetGenderAsFemaleCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly UserProfileViewModel _userProfileViewModel;

        public SetGenderAsFemaleCommandBuilder(UserProfileViewModel userProfileViewModel)
            : base()
        {
            _userProfileViewModel = userProfileViewModel;
        }

        protected override async Task ExecuteCommandAction()
        {
            // The local value changes before the request and stays as set even when the request
            // fails.
            _userProfileViewModel.UserInfo.Gender = GenderType.Female;
            // Gender travels in the eighth argument; every other field is passed as null.
            var response = await _userProfileViewModel.SettingsService.PostUserInfo(null, null, null, null, null, null, null, GenderType.Female, null, new CancellationToken());

            if (response.IsSuccess)
            {
                _userProfileViewModel.ReloadSettings();
            }
            else
            {
                ShowSidebarMvxMessage.Publish(this, null, response.FormattedErrorMessages, SidebarType.Error, 6000);
            }
        }
    }
}
