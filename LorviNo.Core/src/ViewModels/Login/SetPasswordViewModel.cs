/*
 * Final step of email registration: the navigation data supplies the login and email, the user
 * types a password, and DoneCommand checks it before anything reaches the server. A valid password
 * goes to Register, which creates the account and then signs in with the same email and password,
 * opening MainViewModel with the user's client id. An invalid password, or a failure at either
 * server step, publishes a sidebar notification instead, and the user stays on this screen.
 * Prepare must run before the command, since Register sends Login and Email as set there.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Navigation;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Authentication;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Networking.Models.Responses;
using LorviNo.Networking.Models.Requests.Authentication;

namespace LorviNo.Core.ViewModels.Login
{
    public class SetPasswordViewModel : BaseApplicationMvxViewModel<SetPasswordNavigationData>
    {
        #region Fields
        
        private readonly IAuthenticationService _authenticationService;
        private readonly IUtilitiesService _utilitiesService;

        private string _login;
        private string _email;
        private string _password;
        
        #endregion
        
        public SetPasswordViewModel(IAuthenticationService authenticationService,IUtilitiesService utilitiesService)
        {
            _authenticationService = authenticationService;
            _utilitiesService = utilitiesService;
        }

        #region Commands
        /// <summary>
        /// Each read of the property builds a new command instance around the same lambda.
        /// </summary>
        public ICommand DoneCommand
        {
            get
            {
                return
                    new MvxExceptionGuardedCommand(async () =>
                    {
                        // The keyboard is hidden before validation, so it is hidden whether the
                        // password passes or the hint is shown.
                        await _utilitiesService.HideKeyboardAsync();
                        // A password that fails the check never reaches the server; the
                        // notification shows the password hint with a duration of 4000.
                        if (ValidatePassword(Password))
                            await Register();
                        else
                            ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new SidebarPresentationData
                            {
                                Title = UserInterface.ErrorOccured,
                                Message = UserInterface.RegisterEmail_PasswordHint,
                                Duration = 4000,
                                SidebarType = SidebarType.Notification
                            }));
                    });   
            }
        }

        /// <summary>
        /// Runs two server calls in order, and the second runs only if the first succeeds. Either
        /// failure publishes that response's formatted error messages with a null second argument,
        /// and no navigation happens.
        /// </summary>
        private async Task Register()
        {
            var response = await _authenticationService.RegisterUser(Login, Email, Password);
            if (response.IsSuccess)
            {
                // Signs in with Email rather than Login, using the password just registered.
                var login = await _authenticationService.GetToken(Email,Password,AuthType.DALRETIX_Standard);
                if (login.IsSuccess)
                {
                    // The client id becomes null when User or ClientId is null, and MainViewModel
                    // is still opened with that null.
                    await NavigateTo<MainViewModel, string>(login.Results.User?.ClientId?.ToString());
                }
                else
                {
                    ShowSidebarMvxMessage.Publish(this, null, login.FormattedErrorMessages, SidebarType.Notification);
                }
            }
            else
            {
                ShowSidebarMvxMessage.Publish(this, null, response.FormattedErrorMessages, SidebarType.Notification);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Copies only login and email; Password stays null until the user types one, and a null
        /// parameter would throw here.
        /// </summary>
        public override void Prepare(SetPasswordNavigationData parameter)
        {
            Login = parameter.Login;
            Email = parameter.Email;
        }

        public string Login
        {
            get => _login;
            set => SetProperty(ref _login, value);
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
        
        #region Validation

        /// <summary>
        /// Needs a non-empty string with at least one uppercase letter, one lowercase letter and
        /// one digit, and nothing else is checked. For example, "Passw0rd" passes, "password1"
        /// fails for lack of an uppercase letter, and null or "" fails at the first test.
        /// </summary>
        private bool ValidatePassword(string password)
        {
            return
                !string.IsNullOrEmpty(password) &&
                password.Any(char.IsUpper) &&
                password.Any(char.IsLower) &&
                password.Any(char.IsDigit);
        }
        #endregion
    }
}
