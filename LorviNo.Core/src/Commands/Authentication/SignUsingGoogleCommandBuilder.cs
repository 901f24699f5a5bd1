/*
 * Signs the user in with Google by the same steps as the Facebook command: check for a running
 * load, require accepted rules, raise the loading flag, fetch the Google profile, exchange a token
 * and navigate or toast. Errors are handled by type. A GoogleSignInException shows its message,
 * and a cancelled task ends quietly. Any other exception is not caught here, but the finally block
 * still clears the loading flag.
 */
using System;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Networking.Models.Requests.Authentication;

namespace LorviNo.Core.Commands.Authentication
{
    public class SignUsingGoogleCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly ISignViewModel _signViewModel;
        private readonly IAuthenticationService _authenticationService;
        private readonly IGoogleService _googleService;

        public SignUsingGoogleCommandBuilder(ISignViewModel signViewModel, IAuthenticationService authenticationService, IGoogleService googleService)
        {
            _signViewModel = signViewModel;
            _authenticationService = authenticationService;
            _googleService = googleService;
        }

        protected override async Task ExecuteCommandAction()
        {
            if (_signViewModel.IsLoadingInProgress)
            {
                return;
            }

            if (!_signViewModel.RulesAccepted)
            {
                ServicesLocation.Messenger.Publish(new ToastMvxMessage(this, UserInterface.NoRulesAgreedError, ToastMvxMessage.ToastStyle.Information));
                _signViewModel.IsLoadingInProgress = false;

                return;
            }

            _signViewModel.IsLoadingInProgress = true;

            await Task.Delay(1000);

            try
            {
                var userProfile = await _googleService.GetUserProfile();

                // Unlike the Facebook flow, the token sent to the API is the IdToken taken from
                // the returned profile.
                var response = await _authenticationService.GetToken(userProfile.IdToken, AuthType.Google);

                if (response.IsSuccess)
                {
                    _signViewModel.NavigateTo<MainViewModel, string>(string.Empty);
                }
                else
                {
                    await Task.Delay(1500);
                    ServicesLocation.Messenger.Publish(new ToastMvxMessage(this, response.FormattedErrorMessages, ToastMvxMessage.ToastStyle.Error));
                }
            }
            catch (GoogleSignInException e)
            {
                // The exception's own message becomes the toast text shown to the user.
                ServicesLocation.Messenger.Publish(new ToastMvxMessage(this, e.Message, ToastMvxMessage.ToastStyle.Error));
            }
            catch (TaskCanceledException)
            {
                // A cancelled sign-in ends without a message.
            }
            finally
            {
                // This runs on every exit from the try block, including exceptions not caught
                // above, so the guard at the top cannot stay set.
                _signViewModel.IsLoadingInProgress = false;
            }
        }
    }

    /// <summary>
    /// Exception type this command catches so that its message can be shown as an error toast.
    /// </summary>
    public class GoogleSignInException : Exception
    {
        public GoogleSignInException(string message) : base(message)
        {
        }
    }
}
