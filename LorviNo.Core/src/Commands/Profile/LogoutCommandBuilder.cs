/*
 * Logs the user out after a yes/no confirmation. It publishes a task-clearing message and shows a
 * confirm dialog. On OK, the authentication service signs out, the command waits half a second,
 * and then it asks the utilities service to restart the app.
 */
using Acr.UserDialogs;
using MvvmCross;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Profile
{
    public class LogoutCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly UserProfileViewModel _userProfileViewModel;
        private readonly IAuthenticationService _authenticationService;

        public LogoutCommandBuilder(UserProfileViewModel userProfileViewModel, IAuthenticationService authenticationService)
            : base()
        {
            _userProfileViewModel = userProfileViewModel;
            _authenticationService = authenticationService;
        }

        protected override async Task ExecuteCommandAction()
        {
            // Sent before the dialog, so it is published whether or not the user confirms.
            ServicesLocation.Messenger.Publish(new ClearTasksMvxMessage(this));

            var dialogResult = await Mvx.IoCProvider.Resolve<IUserDialogs>().ConfirmAsync(new ConfirmConfig
            {
                AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().StandardConfirmDialogStyle,
                CancelText = UserInterface.Dialog_Cancel,
                OkText = UserInterface.Dialog_Ok,
                Message = UserInterface.Confirm_ChangeRestart_Body,
                Title = UserInterface.UserSettings_Logout
            });

            // ConfirmAsync yields true only for the OK button; Cancel ends here and leaves the
            // user signed in.
            if (!dialogResult)
            {
                return;
            }

            await _authenticationService.SignOut();
            // Task.Delay(500) pauses for 500 milliseconds after sign-out completes and before the
            // restart.
            await Task.Delay(500);
            Mvx.IoCProvider.Resolve<IUtilitiesService>().RestartApp();
        }
    }
}
