/*
 * Backs the user profile screen. It loads the user's info from the settings service, exposes it
 * with derived flags, and offers commands for editing each field, logging out, deleting the
 * account and changing the avatar. ReloadSettings is the central refresh; it runs from Prepare,
 * and a reload observer that receives this view model is registered at construction. Each
 * successful load replaces UserInfo, whose setter raises change notification for every property.
 * The name and photo URL are then written into the stored authorization and the current signed-in
 * user entry, which are saved.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Logging;
using MvvmCross.Plugin.File;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Commands.Profile;
using LorviNo.Core.Configuration;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Main;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.Services.Pictures;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Base;
using Xamarin.Essentials;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.ViewModels.Settings
{
    public class UserProfileViewModel : BaseApplicationMvxViewModel<string>
    {
        private readonly IMvxFileStoreAsync _fileStoreAsync;
        private readonly IAuthenticationService _authenticationService;
        internal readonly ISettingsService SettingsService;
        private readonly PickPhotoService _pickPhotoService;

        public UserProfileViewModel(PickPhotoService pickPhotoService, IMvxFileStoreAsync fileStoreAsync, IAuthenticationService authenticationService, ISettingsService settingsService)
        {
            _pickPhotoService = pickPhotoService;
            _fileStoreAsync = fileStoreAsync;
            _authenticationService = authenticationService;
            SettingsService = settingsService;

            MessageObservers.AddObservers(new ReloadSettingsRequestedObserver(this));
        }

        public ICommand ChangeEmailSettingsCommand => new ChangeEmailSettingsCommandBuilder(this).BuildCommand();

        public ICommand ChangePayPalEmailSettingsCommand => new ChangePayPalEmailSettingsCommandBuilder(this).BuildCommand();

        public ICommand ChangePeselSettingsCommand
        {
            // Navigates only while SetPeselEnabled holds; otherwise the command does nothing.
            get => new MvxExceptionGuardedCommand(async () =>
            {
                if (SetPeselEnabled)
                {
                    await NavigateTo<ChangePeselViewModel, string>(UserInfo.Pesel);
                }
            });
        }

        public ICommand ChangePhoneNumberSettingsCommand => new ChangePhoneNumberSettingsCommandBuilder(this).BuildCommand();

        public ICommand ChangePasswordSettingsCommand => new ChangePasswordSettingsCommandBuilder(this).BuildCommand();

        public ICommand ChangeLanguageSettingsCommand => new ChangeLanguageSettingsCommandBuilder(this).BuildCommand();

        public ICommand ChangeNameSettingsCommand => new ChangeNameSettingsCommandBuilder(this).BuildCommand();

        public ICommand LogoutCommand => new LogoutCommandBuilder(this, _authenticationService).BuildCommand();

        public ICommand DeleteAccountCommand => new DeleteAccountCommandBuilder(_authenticationService).BuildCommand();

        public ICommand SetGenderAsMaleCommand => new SetGenderAsMaleCommandBuilder(this).BuildCommand();

        public ICommand SetGenderAsFemaleCommand => new SetGenderAsFemaleCommandBuilder(this).BuildCommand();

        public bool ConnectedWithKD => LorviNoSettings.LoginType == LoginType.Firebase;

        public ICommand GetAvatarCommand => new ChangeAvatarCommandBuilder(this, _pickPhotoService, _fileStoreAsync).BuildCommand();

        private bool _dataLoadingInProgress;

        public bool DataLoadingInProgress
        {
            get => _dataLoadingInProgress;
            set => SetProperty(ref _dataLoadingInProgress, value);
        }

        /// <summary>
        /// When both parts are null this yields a single space; FullName maps that, and any other
        /// blank result, to an empty string.
        /// </summary>
        private string _fullName => UserInfo?.Name + " " + UserInfo?.Surname;

        public string FullName
        {
            get => string.IsNullOrWhiteSpace(_fullName) ? string.Empty : _fullName;
        }

        public bool IsPasswordAlreadyChanged => LorviNoSettings.IsPasswordSet;

        /// <summary>
        /// False until user info has loaded, and false once a Pesel value is present.
        /// </summary>
        public bool SetPeselEnabled => UserInfo != null && string.IsNullOrEmpty(UserInfo.Pesel);

        public bool DeleteAccountEnabled => InstanceConfig.Current.DeleteAccountEnabled;

        /// <summary>
        /// Because this is async void, navigation does not wait for the reload. A non-empty
        /// parameter is shown as a sidebar error one second after the reload finishes.
        /// </summary>
        public override async void Prepare(string parameter)
        {
            base.Prepare(parameter);
            await ReloadSettings();

            if (!string.IsNullOrEmpty(parameter))
            {
                await Task.Delay(1000);
                ShowSidebarMvxMessage.Publish(this, null, parameter, SidebarType.Error);
            }
        }

        public async Task ReloadSettings()
        {
            // The loading flag covers only the service call and the settings update.
            DataLoadingInProgress = true;

            var result = await SettingsService.GetUserInfo();
            // On failure UserInfo keeps its previous value, which is still written to the stored
            // settings below.
            if (result.IsSuccess)
            {
                UserInfo = result.Results;
            }

            // Receives the property value, which is null before any successful load; in that case
            // nothing is written.
            UpdateUser(UserInfo);

            DataLoadingInProgress = false;
        }

        private void UpdateUser(UserInfo user)
        {
            if (user is null)
            {
                return;
            }

            // Reads the UserInfo property rather than the user parameter; both refer to the same
            // object when called from ReloadSettings.
            LorviNoSettings.CurrentAuthorization.User.FirstName = UserInfo.Name;
            LorviNoSettings.CurrentAuthorization.User.LastName = UserInfo.Surname;
            LorviNoSettings.CurrentAuthorization.User.ProfilePhotoUrl = UserInfo.ProfileUrl;

            // Only the entry flagged IsCurrent is updated; if no entry is flagged, SaveUsers is
            // not called.
            var currentUser = LorviNoSettings.SignedUsers.FirstOrDefault(u => u.IsCurrent);

            if (currentUser is null)
            {
                return;
            }

            currentUser.User.FirstName = UserInfo.Name;
            currentUser.User.LastName = UserInfo.Surname;
            currentUser.User.ProfilePhotoUrl = UserInfo.ProfileUrl;

            LorviNoSettings.SaveUsers();
        }

        private UserInfo _userInfo;

        public UserInfo UserInfo
        {
            get => _userInfo;
            set
            {
                SetProperty(ref _userInfo, value);
                // Raises change notification for every property, so derived ones such as FullName
                // and SetPeselEnabled refresh along with UserInfo, even when SetProperty found no
                // change.
                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// The empty override means the base Paused is not called for this screen.
        /// </summary>
        public override void Paused()
        {
        }
    }
}
