/*
 * Deletes the user's account after asking for confirmation in a password-style prompt. The entered
 * text goes to the authentication service's delete call. On success the user is signed out and the
 * app restarts; on failure the formatted error messages appear in an error sidebar. A
 * task-clearing message is published before the prompt.
 */
using Acr.UserDialogs;
using MvvmCross;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;

namespace LorviNo.Core.Commands.Profile
{
    public class DeleteAccountCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly IAuthenticationService _authenticationService;

        public DeleteAccountCommandBuilder(IAuthenticationService authenticationService)
            : base()
        {
            _authenticationService = authenticationService;
        }

        protected override async Task ExecuteCommandAction()
        {
            // Published before the prompt, so it goes out even when the user cancels.
            ServicesLocation.Messenger.Publish(new ClearTasksMvxMessage(this));

            var deleteAccountPromptResult = await Mvx.IoCProvider.Resolve<IUserDialogs>().PromptAsync(new PromptConfig
            {
                AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().StandardConfirmDialogStyle,
                CancelText = UserInterface.Dialog_Cancel,
                OkText = UserInterface.Dialog_Ok,
                Message = UserInterface.Delete_Account_Message,
                Title = UserInterface.Delete_Account,
                InputType = InputType.Password
            });

            if (!deleteAccountPromptResult.Ok)
            {
                return;
            }

            // Value holds what was typed into the password-type prompt; it is passed on as
            // entered, with no check for empty input here.
            var deleteUserAccountResponse = await _authenticationService.DeleteAccount(deleteAccountPromptResult.Value);

            if (deleteUserAccountResponse.IsSuccess)
            {
                // Sign-out finishes before the restart is requested.
                await _authenticationService.SignOut();
                Mvx.IoCProvider.Resolve<IUtilitiesService>().RestartApp();
            }
            else
            {
                ShowSidebarMvxMessage.Publish(this, null, deleteUserAccountResponse.FormattedErrorMessages, SidebarType.Error, 6000);
            }
        }
    }
}
