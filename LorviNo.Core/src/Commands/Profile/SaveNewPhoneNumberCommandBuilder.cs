/*
 * Saves a new phone number typed on the change phone number screen. With spaces removed, the
 * digits must have exactly the length the view model expects; the prefix is then prepended and
 * sent through the settings service. Success publishes a settings reload message and closes the
 * screen; failure shows the error messages in a sidebar.
 */
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Messages.Settings;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Profile
{
    public class SaveNewPhoneNumberCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly ChangePhoneNumberViewModel _changePhoneNumberViewModel;
        private readonly ISettingsService _settingsService;

        public SaveNewPhoneNumberCommandBuilder(ChangePhoneNumberViewModel changePhoneNumberViewModel, ISettingsService settingsService)
            : base()
        {
            _changePhoneNumberViewModel = changePhoneNumberViewModel;
            _settingsService = settingsService;
        }

        protected override async Task ExecuteCommandAction()
        {
            var phoneNumber = _changePhoneNumberViewModel.MobileNumber.Replace(" ", "");

            // Example: "123 456 789" becomes "123456789", length 9; if Length is 9 the save goes
            // ahead, and any other value ends the command with no feedback.
            if (phoneNumber.Length != _changePhoneNumberViewModel.Length)
            {
                return;
            }

            // Only the fifth argument carries a value, the prefix joined to the digits ("+1" and
            // "123456789" give "+1123456789"); all the others are null.
            var response = await _settingsService.PostUserInfo(
                null,
                null,
                null,
                null,
                _changePhoneNumberViewModel.Prefix + phoneNumber,
                null,
                null,
                null,
                null,
                new CancellationToken()
            );

            if (response.IsSuccess)
            {
                ServicesLocation.Messenger.Publish(new ReloadUserSettingsMessage(this));
                _changePhoneNumberViewModel.CloseCommand.Execute();
            }
            else
            {
                ShowSidebarMvxMessage.Publish(this, null, response.FormattedErrorMessages, SidebarType.Error, 6000);
            }
        }
    }
}
