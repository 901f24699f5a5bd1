/*
 * Collects an email address for registration. Each change to Email re-runs IsValid and stores the
 * result in IsEmailValid. DoneCommand validates the stored email again: on failure it hides the
 * keyboard and publishes an invalid-address notification, and on success it opens
 * SetPasswordViewModel with the email as both login and email. Password is not forwarded to the
 * next screen.
 */
using System.Text.RegularExpressions;
using System.Windows.Input;
using MvvmCross.Commands;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Authentication;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Login
{
    public class SignUpUsingEmailViewModel : BaseApplicationMvxViewModel<string>
    {
        
        private string _email;
        private string _password;
        private IUtilitiesService _utilitiesService;
        private bool _isEmailValid;

        #region Commands
        /// <summary>
        /// Validates _email directly rather than reading IsEmailValid, and a new command is built
        /// on each read of the property.
        /// </summary>
        public ICommand DoneCommand
        {
            get { return new MvxCommand(async () =>
            {
                if (!IsValid(_email))
                {
                    await _utilitiesService.HideKeyboardAsync();
                    
                    ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this,
                        new SidebarPresentationData()
                        {
                            Title = UserInterface.ErrorOccured,
                            Message = UserInterface.Email_Address_Not_Valid,
                            Duration = 4000,
                            SidebarType = SidebarType.Notification
                        }));
                    
                    return;
                }
                // Email is passed twice, so SetPasswordViewModel gets the same value for Login and
                // Email whatever the constructor's argument order.
                await NavigateTo<SetPasswordViewModel, SetPasswordNavigationData>(new SetPasswordNavigationData(Email, Email));});
            }
        }

        public SignUpUsingEmailViewModel(IUtilitiesService utilitiesService)
        {
            _utilitiesService = utilitiesService;
        }

        #endregion

        #region Validation
        public bool IsValid(string email)
        {
            if (string.IsNullOrEmpty(email))
                return false;

            // A new Regex is built on every call.
            var regex = new Regex("^([\\w\\.\\-\\+]+)@([\\w\\-]+)((\\.(\\w){2,})+)$");
            var match = regex.Match(email);
            return match.Success;
        }
        #endregion
        #region Properties

        public bool IsEmailValid
        {
            get => _isEmailValid;
            set => SetProperty(ref _isEmailValid, value);
        }
        
        public string Email
        {
            get => _email;
            set
            {
                // SetProperty returns true only when the value changed, so IsEmailValid is
                // recomputed only then and starts out false.
                if (SetProperty(ref _email, value))
                    IsEmailValid = IsValid(value);
            }
        }
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }
        #endregion
    }
}
