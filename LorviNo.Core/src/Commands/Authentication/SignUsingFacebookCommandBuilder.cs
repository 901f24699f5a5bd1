/*
 * Signs the user in with Facebook once two checks pass: no load may be running and the rules must
 * be accepted. It then raises the view model's loading flag, fetches the Facebook profile and
 * exchanges the service's access token for an API token. On success it navigates to the main view
 * model, and an API failure shows an error toast. The loading flag also acts as the re-entry
 * guard, so each path past that point clears it, including the catch.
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
    public class SignUsingFacebookCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly ISignViewModel _signViewModel;
        private readonly IAuthenticationService _authenticationService;
        private readonly IFacebookService _facebookService;

        public SignUsingFacebookCommandBuilder(ISignViewModel signViewModel, IAuthenticationService authenticationService, IFacebookService facebookService)
        {
            _signViewModel = signViewModel;
            _authenticationService = authenticationService;
            _facebookService = facebookService;
        }

        protected override async Task ExecuteCommandAction()
        {
            // A second tap while a sign-in is running returns here and does nothing.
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
                // The returned profile is not used; the token sent next is read from the service's
                // AccessToken property after this call completes.
                await _facebookService.GetUserProfile();

                var response = await _authenticationService.GetToken(_facebookService.AccessToken, AuthType.Facebook);

                if (response.IsSuccess)
                {
                    // The navigation parameter is an empty string, unlike the email sign-up, which
                    // passes the client id.
                    _signViewModel.NavigateTo<MainViewModel, string>(string.Empty);
                }
                else
                {
                    await Task.Delay(1500);
                    ServicesLocation.Messenger.Publish(new ToastMvxMessage(this, response.FormattedErrorMessages, ToastMvxMessage.ToastStyle.Error));
                }

                _signViewModel.IsLoadingInProgress = false;
            }
            catch (Exception)
            {
                // Any exception from the profile or token calls is swallowed, so the user sees no
                // message and only the loading flag is reset.
                _signViewModel.IsLoadingInProgress = false;
            }
        }
    }
}
