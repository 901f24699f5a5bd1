/*
 * Sets the profile gender to male locally, then posts it to the settings service. On success the
 * settings are reloaded; on failure the formatted error messages are shown through a sidebar
 * message.
 */
using System;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Networking.Models.Requests.Settings;

namespace LorviNo.Core.Commands.Profile
{
	public class SetGenderAsMaleCommandBuilder : AsyncGuardedCommandBuilder
	{
		private readonly UserProfileViewModel _userProfileViewModel;

		public SetGenderAsMaleCommandBuilder(UserProfileViewModel userProfileViewModel)
		{
			_userProfileViewModel = userProfileViewModel;
		}

		protected override async Task ExecuteCommandAction()
		{
			// The local value changes before the request and is not reverted if the request fails.
			_userProfileViewModel.UserInfo.Gender = GenderType.Male;

			// Every other argument is null; only the gender is supplied.
			var response = await _userProfileViewModel.SettingsService.PostUserInfo(null, null, null, null, null, null, null, GenderType.Male);
			if (response.IsSuccess)
				_userProfileViewModel.ReloadSettings();
			else
				Messenging.Messages.Main.ShowSidebarMvxMessage.Publish(this, null, response.FormattedErrorMessages);
		}
	}
}
