/*
 * Edits the insurance number held in Pesel, pre-filled from the navigation parameter.
 * SavePeselCommand checks the number locally and then posts it through the settings service.
 * Success reloads user settings and closes the screen. A local or server rejection shows a long
 * information toast and keeps the screen open.
 */
using System.Windows.Input;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Messages.Settings;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Settings
{
    public class ChangePeselViewModel : BaseApplicationMvxViewModel<string>
    {
        private readonly ISettingsService _settingsService;

        public ChangePeselViewModel(ISettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        private string _pesel;

        public string Pesel
        {
            get => _pesel;
            set
            {
                if (value == _pesel)
                {
                    return;
                }
                _pesel = value;
                RaisePropertyChanged();
            }
        }

        public ICommand SavePeselCommand => new MvxExceptionGuardedCommand(async () =>
        {
            // Both checks must pass: a date of birth must be derivable from the number, and
            // IsValidInsuranceNumber must accept it. Otherwise nothing is sent.
            if (LegalSettingsValidators.GetDateOfBirthFromInsuranceNumber(Pesel) == null ||
                !LegalSettingsValidators.IsValidInsuranceNumber(Pesel))
            {
                ServicesLocation.Messenger.Publish(new ToastMvxMessage(this,UserInterface.Pesel_Incorrect,
                    ToastMvxMessage.ToastStyle.Information, ToastDuration.Long));
                return;
            }
            
            var response = await _settingsService.PostUserInfo(pesel: Pesel);

            if (response.IsSuccess)
            {
                ServicesLocation.Messenger.Publish(new ReloadUserSettingsMessage(this));
                CloseCommand.Execute();
            }
            else
            {
                // A server rejection uses a different message from the local check, and the screen
                // stays open for correction.
                ServicesLocation.Messenger.Publish(new ToastMvxMessage(this,UserInterface
                    .Profile_InvalidPesel,ToastMvxMessage.ToastStyle.Information, ToastDuration.Long));
            }
        });

        public override void Prepare(string parameter)
        {
            base.Prepare(parameter);
            Pesel = parameter;
        }
    }
}
