/*
 * Forwards each settings-reload message to ReloadSettings on the user profile view model supplied
 * at construction. The message content itself is not read, so any sender triggers the same reload.
 */
using LorviNo.Core.Messenging.Messages.Settings;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Messenging.Observers.Main
{
	public class ReloadSettingsRequestedObserver: MvxMessageObserver<ReloadUserSettingsMessage>
	{
		private readonly UserProfileViewModel _userProfileViewModel;

		public ReloadSettingsRequestedObserver(UserProfileViewModel userProfileViewModel) : base(observeInBackground: false)
		{
			_userProfileViewModel = userProfileViewModel;
		}

		protected override void OnMessageArrived(ReloadUserSettingsMessage messageToHandle)
		{
			_userProfileViewModel.ReloadSettings();
		}
	}
}
