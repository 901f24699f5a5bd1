/*
 * Backs the code-confirmation screen. Prepare receives the phone data from the login screen, and
 * both commands read it: one confirms the typed code, the other asks for a new SMS. Service errors
 * are shown as sidebar messages rather than thrown. IsLoading blocks a second confirmation while
 * one is in flight, and a finally block clears it on every exit after the request starts.
 */
using System.Windows.Input;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Networking.Models.Requests.Authentication;

namespace LorviNo.Core.ViewModels.Corona
{
    /// <summary>
    /// Takes the SMS code sent to the number of the login screen. A confirmed code stores the
    /// login (the authentication decorator saves it) and opens the main screen.
    /// </summary>
    public class CoronaConfirmCodeViewModel : BaseApplicationMvxViewModel<CoronaLoginData>
    {
        private readonly IAuthenticationService _authenticationService;
        /// <summary>
        /// Null until Prepare runs; both commands read it without a null check, so Prepare must
        /// come first.
        /// </summary>
        private CoronaLoginData _loginData;
        private string _code;
        private bool _isLoading;

        public CoronaConfirmCodeViewModel(IAuthenticationService authenticationService)
        {
            _authenticationService = authenticationService;
        }

        public string Title => UserInterface.Corona_CodeTitle;

        public string Message1 => UserInterface.Corona_Code_Message1;

        public string Message2 => UserInterface.Corona_Code_Message2;

        public string ResendText => UserInterface.Corona_Resend;

        public string ButtonText => UserInterface.Corona_Next;

        /// <summary>
        /// For example, prefix 48 and number 123456789 show as "+48 123456789".
        /// </summary>
        public string PhoneNumber => _loginData == null ? null : $"+{_loginData.Prefix} {_loginData.PhoneNumber}";

        public string Code
        {
            get => _code;
            set => SetProperty(ref _code, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        public override void Prepare(CoronaLoginData parameter)
        {
            _loginData = parameter;
            // PhoneNumber is computed rather than stored, so the change must be raised by hand
            // once the data arrives.
            RaisePropertyChanged(() => PhoneNumber);
        }

        /// <summary>
        /// An empty code is refused here; a wrong one is refused with the service's message and
        /// cleared, so it can be typed again.
        /// </summary>
        public ICommand ConfirmCommand => new MvxExceptionGuardedCommand(async () =>
        {
            // The property builds a new command on every read, so this view-model flag, not the
            // command, blocks a second tap while a confirmation runs.
            if (IsLoading)
            {
                return;
            }

            UtilitiesService.HideKeyboard();

            // Surrounding spaces are dropped, so a null or all-space code counts as empty.
            var code = Code?.Trim();
            if (string.IsNullOrEmpty(code))
            {
                ShowSidebarMvxMessage.Publish(this, null, UserInterface.WrongPinCode, SidebarType.Error, 4000);
                return;
            }

            // Set only after the checks above, so a refused empty code never shows loading.
            IsLoading = true;
            try
            {
                // Confirmation sends the full phone number, while resend sends the prefix and the
                // number separately.
                var response = await _authenticationService.ConfirmPin(code, _loginData.FullPhoneNumber);
                if (!response.IsSuccess)
                {
                    Code = string.Empty;
                    ShowSidebarMvxMessage.Publish(this, null, response.FormattedErrorMessages, SidebarType.Error, 4000);
                    return;
                }

                // Passes the confirmed user's client id to the main screen, or null when the
                // response has no user. IsLoading is cleared only after navigation finishes.
                await NavigateTo<MainViewModel, string>(response.Results?.User?.ClientId?.ToString());
            }
            finally
            {
                IsLoading = false;
            }
        });

        public ICommand ResendCommand => new MvxExceptionGuardedCommand(async () =>
        {
            // Requests the login-pin code type. The outcome is only reported in the sidebar, and
            // Code keeps what was typed.
            var response = await _authenticationService.ResendSmsCode(_loginData.Prefix, _loginData.PhoneNumber, CodeType.ResendLoginPinCode);
            if (response.IsSuccess)
            {
                ShowSidebarMvxMessage.Publish(this, string.Empty, UserInterface.SMS_Code_Resend, SidebarType.Default, 4000);
            }
            else
            {
                ShowSidebarMvxMessage.Publish(this, null, response.FormattedErrorMessages, SidebarType.Error, 4000);
            }
        });
    }
}
