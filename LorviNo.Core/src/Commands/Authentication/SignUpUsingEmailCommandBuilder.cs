/*
 * Registers a new account from the login, email and password held by the set-password view model.
 * It then requests a standard token with the same email and password, so the new user goes
 * straight to the main view model already signed in. A failure at either step shows an error toast
 * through the shared messenger, and the user is not navigated anywhere.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Networking.Models.Requests.Authentication;

namespace LorviNo.Core.Commands.Authentication
{
    public class SignUpUsingEmailCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly SetPasswordViewModel _setPasswordViewModel;
        private readonly IAuthenticationService _authenticationService;
        private readonly IUtilitiesService _utilitiesService;

        public SignUpUsingEmailCommandBuilder(SetPasswordViewModel setPasswordViewModel, IAuthenticationService authenticationService, IUtilitiesService utilitiesService)
        {
            _setPasswordViewModel = setPasswordViewModel;
            _authenticationService = authenticationService;
            _utilitiesService = utilitiesService;
        }

        protected override async Task ExecuteCommandAction()
        {
            _utilitiesService.HideKeyboard();
            await Task.Delay(500);

            // Registration has to succeed before any token is requested, because the token call
            // reuses the same email and password.
            var registerResult = await _authenticationService.RegisterUser(_setPasswordViewModel.Login, _setPasswordViewModel.Email, _setPasswordViewModel.Password);

            if (registerResult.IsSuccess)
            {
                var token = await _authenticationService.GetToken(_setPasswordViewModel.Email, _setPasswordViewModel.Password, AuthType.Standard);

                if (token.IsSuccess)
                {
                    // The client id is passed as a string, and the null-conditional chain turns a
                    // missing user or client id into a null parameter instead of an exception.
                    await _setPasswordViewModel.NavigateTo<MainViewModel, string>(token.Results.User?.ClientId?.ToString());
                }
                else
                {
                    ServicesLocation.Messenger.Publish(new ToastMvxMessage(this, token.FormattedErrorMessages, ToastMvxMessage.ToastStyle.Error));
                }
            }
            else
            {
                // This is reached only when registration fails, and the token request is never
                // attempted.
                ServicesLocation.Messenger.Publish(new ToastMvxMessage(this, registerResult.FormattedErrorMessages, ToastMvxMessage.ToastStyle.Error));
            }
        }
    }
}
