/*
 * Signs a user in through Facebook. The command fetches the Facebook profile, passes its email
 * (twice) and id to the authentication service's RegisterUser, and then either opens the main
 * screen or shows an error toast.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Commands
{
    public class LoginCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly LoginViewModel _loginViewModel;
        private readonly IAuthenticationService _authenticationService;
        private readonly IFacebookService _facebookService;

        public LoginCommandBuilder(LoginViewModel loginViewModel, IAuthenticationService authenticationService, IFacebookService facebookService)
        {
            _loginViewModel = loginViewModel;
            _authenticationService = authenticationService;
            _facebookService = facebookService;
        }

        protected override async Task ExecuteCommandAction()
        {
            // The profile is loaded first because its Email and Id are the only values sent to
            // RegisterUser.
            var facebookUser = await _facebookService.GetUserProfile();

            var result = await _authenticationService.RegisterUser(facebookUser.Email, facebookUser.Email, facebookUser.Id);
            // On failure the user stays on the login screen. The toast shows the result's
            // formatted error messages.
            if (result.IsSuccess)
                _loginViewModel.NavigateTo<MainViewModel, string>(string.Empty);
            else
                ServicesLocation.Messenger.Publish(new ToastMvxMessage(this, result.FormattedErrorMessages, ToastMvxMessage.ToastStyle.Error, ToastDuration.Long, false, false));
        }
    }
}
