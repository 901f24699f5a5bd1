/*
 * Holds the login form state: email, password and a busy flag, plus a command built from the
 * authentication and Facebook services. Each setter raises a change for CanLogIn only when its own
 * value changed, so bound controls can re-check CanLogIn. During Prepare it waits until any
 * location has been provided.
 */
using System.Windows.Input;
using LorviNo.Core.Commands;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Login
{
    public class LoginViewModel : BaseApplicationMvxViewModel<string>
    {
        private readonly IAuthenticationService _authenticationService;
        private readonly IFacebookService _facebookService;

        private string _email;
        private string _password;
        private bool _workInProgress;

        public LoginViewModel(IAuthenticationService authenticationService, IFacebookService facebookService)
        {
            _authenticationService = authenticationService;
            _facebookService = facebookService;
        }

        /// <summary>
        /// A new command is built on every read of this property, using this view model and both
        /// services.
        /// </summary>
        public ICommand LoginCommand => new LoginCommandBuilder(this, _authenticationService, _facebookService).BuildCommand();

        /// <summary>
        /// True only when both fields are non-empty and no work is running. For example, Email "a",
        /// Password "" gives false.
        /// </summary>
        public bool CanLogIn => !string.IsNullOrEmpty(Email) && !string.IsNullOrEmpty(Password) 
                                && !WorkInProgress;

        public bool WorkInProgress
        {
            get => _workInProgress;
            set
            {
                if(SetProperty(ref _workInProgress, value))
                    RaisePropertyChanged(() => CanLogIn);
            }
        }

        public string Email
        {
            get => _email;
            set
            {
                if (SetProperty(ref _email, value))
                    RaisePropertyChanged(() => CanLogIn);
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                if (SetProperty(ref _password, value))
                    RaisePropertyChanged(() => CanLogIn);
            }
        }

        /// <summary>
        /// This is async void, so nothing waits for the location; the method only waits and then
        /// does nothing further.
        /// </summary>
        public override async void Prepare(string parameter)
        {
            await ServicesLocation.LocationService.WaitTillAnyLocationProvided();
        }
    }
}
