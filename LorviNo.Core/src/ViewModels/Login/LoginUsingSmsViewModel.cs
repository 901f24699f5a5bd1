/*
 * Entry screen for logging in with a phone number. It holds the bound number and a nine-character
 * limit. ProceedWithSmsLoginCommand is built anew on each read by SignUpUsingSmsCommandBuilder,
 * which receives this view model twice along with the authentication and utilities services.
 */
using System.Windows.Input;
using MvvmCross.Commands;
using LorviNo.Core.Commands.Authentication;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Base;


namespace LorviNo.Core.ViewModels.Login
{
    public class LoginUsingSmsViewModel : BaseApplicationMvxViewModel<string>, PhoneNumberViewModel
    {
        public int PhoneMaxCharactersCount { get; private set; } = 9;
        private readonly IAuthenticationService _authenticationService;

        public LoginUsingSmsViewModel(IAuthenticationService authenticationService)
        {
            _authenticationService = authenticationService;
        }

        public IMvxCommand ProceedWithSmsLoginCommand => new SignUpUsingSmsCommandBuilder(this, this, _authenticationService, UtilitiesService).BuildCommand();

        public ICommand RemindPasswordSmsCommand => new MvxCommand(async () => await NavigateTo<RemindPasswordSmsViewModel, string>(string.Empty));
        public string PhoneNumber { get; set; }
    }
}
