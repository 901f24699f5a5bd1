/*
 * Opens the new-password screen after two configuration checks. If profile editing is off, the
 * command ends silently. If password changes are off, it publishes an error sidebar with the
 * disabled-password text and does not navigate.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Profile
{
    public class ChangePasswordSettingsCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly UserProfileViewModel _userProfileViewModel;

        public ChangePasswordSettingsCommandBuilder(UserProfileViewModel userProfileViewModel)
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

            // This check runs only once profile editing is known to be enabled, so when both flags
            // are off the user sees no sidebar.
            if (!InstanceConfig.Current.ChangePasswordEnabled)
            {
                ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new SidebarPresentationData
                {
                    Title = UserInterface.ChangePasswordDisabled,
                    Duration = 4000,
                    SidebarType = SidebarType.Error
                }));

                return;
            }


            await _userProfileViewModel.NavigateTo<NewPasswordViewModel, string>(string.Empty);
        }
    }
}
