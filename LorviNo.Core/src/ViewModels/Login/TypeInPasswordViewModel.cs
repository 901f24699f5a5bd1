/*
 * Second step of email sign-in: Prepare receives the email, the user types the password, and
 * DoneCommand comes from SignInUsingEmailCommandBuilder built with this view model and both
 * services. RemindPasswordEmailCommand opens the password-reminder screen, and
 * ResetPasswordEnabled comes from the current instance configuration.
 */
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using LorviNo.Core.Commands.Authentication;
using LorviNo.Core.Configuration;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Login
{
    public class TypeInPasswordViewModel : BaseApplicationMvxViewModel<string>
    {
        #region Fields

        private readonly IUtilitiesService _utilitiesService;
        private readonly IAuthenticationService _authenticationService;
        private string _email;
        private string _password;

        #endregion

        /// <summary>
        /// Read from the configuration on every access.
        /// </summary>
        public bool ResetPasswordEnabled => InstanceConfig.Current.ResetPasswordEnabled;
        public TypeInPasswordViewModel(IUtilitiesService utilitiesService,
            IAuthenticationService authenticationService)
        {
            _utilitiesService = utilitiesService;
            _authenticationService = authenticationService;
        }

        #region Commands

        /// <summary>
        /// A new command is built on each read, and it passes an empty string to the reminder
        /// screen.
        /// </summary>
        public ICommand RemindPasswordEmailCommand => new MvxCommand(async () =>
        {
            await NavigateTo<RemindPasswordEmailViewModel, string>(string.Empty);
        });
        
        /// <summary>
        /// Hands this view model itself to the builder along with the two services; a new command
        /// is built on each read.
        /// </summary>
        public ICommand DoneCommand => new SignInUsingEmailCommandBuilder(this, _authenticationService, _utilitiesService).BuildCommand();

        #endregion

        #region Properties

        /// <summary>
        /// Takes the email from the navigation parameter; Password stays null until the user types
        /// it.
        /// </summary>
        public override void Prepare(string parameter)
        {
            Email = parameter;
        }

        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }
        
        #endregion
    }
}
