/*
 * Holds the phone number for SMS sign-up, with a character limit of 9. Its proceed command is
 * built by SignUpUsingSmsCommandBuilder from this view model, the authentication service and the
 * inherited UtilitiesService.
 */
using MvvmCross.Commands;
using LorviNo.Core.Commands;
using LorviNo.Core.Commands.Authentication;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Login
{
    public class SignUpUsingSMSViewModel : BaseApplicationMvxViewModel<string>,PhoneNumberViewModel
    {
        private readonly IAuthenticationService _authenticationService;
        private string _phoneNumber;

        /// <summary>
        /// Starts at 9 and can only be changed inside this class.
        /// </summary>
        public int PhoneMaxCharactersCount { get; private set; } = 9;

        public SignUpUsingSMSViewModel(IAuthenticationService authenticationService)
        {
            _authenticationService = authenticationService;
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        /// <summary>
        /// A new command is built on each read, and this view model is passed as both of the first
        /// two arguments.
        /// </summary>
        public IMvxCommand ProceedWithLoginCommand =>  new SignUpUsingSmsCommandBuilder(this,this, _authenticationService,UtilitiesService)
            .BuildCommand();

    }
}
