using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.ViewModels.Corona
{
    /// <summary>
    /// Phone number login: the typed number is checked here, then the back end sends an SMS code
    /// to it and the code screen opens.
    /// </summary>
    public class CoronaLoginViewModel : BaseApplicationMvxViewModel<string>
    {
        /// <summary>
        /// Numbers are Polish: the prefix 48 and nine digits, as on the SMS sign-up screen.
        /// </summary>
        public const string PhonePrefix = "48";
        public const int PhoneNumberLength = 9;

        private readonly IAuthenticationService _authenticationService;
        private string _phoneNumber;
        private bool _isLoading;

        public CoronaLoginViewModel(IAuthenticationService authenticationService)
        {
            _authenticationService = authenticationService;
        }

        public string Title => UserInterface.Corona_LoginTitle;

        public string Description => UserInterface.Corona_LoginDescription;

        public string Prefix => UserInterface.Corona_Prefix;

        public string ButtonText => UserInterface.Corona_Send;

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        /// <summary>
        /// Spaces and dashes may be typed; what is left must be exactly nine digits. A number
        /// without an account is registered, which sends the code as well.
        /// </summary>
        public ICommand SendCommand => new MvxExceptionGuardedCommand(async () =>
        {
            if (IsLoading)
            {
                return;
            }

            UtilitiesService.HideKeyboard();

            var number = (PhoneNumber ?? string.Empty).Replace(" ", string.Empty).Replace("-", string.Empty);
            if (number.Length != PhoneNumberLength || !number.All(char.IsDigit))
            {
                ShowSidebarMvxMessage.Publish(this, null, UserInterface.RemindPassword_EnterPhoneNumberAgain, SidebarType.Error, 4000);
                return;
            }

            IsLoading = true;
            try
            {
                var loginData = new CoronaLoginData(PhonePrefix, number);
                Response response = await _authenticationService.LoginPhone(loginData.FullPhoneNumber);
                if (!response.IsSuccess)
                {
                    var registerResponse = await _authenticationService.RegisterUser(loginData.FullPhoneNumber);
                    // The login's message is kept when the number cannot be registered either.
                    if (registerResponse.IsSuccess)
                    {
                        response = registerResponse;
                    }
                }

                if (!response.IsSuccess)
                {
                    ShowSidebarMvxMessage.Publish(this, null, response.FormattedErrorMessages, SidebarType.Error, 4000);
                    return;
                }

                await NavigateTo<CoronaConfirmCodeViewModel, CoronaLoginData>(loginData);
            }
            finally
            {
                IsLoading = false;
            }
        });
    }
}
