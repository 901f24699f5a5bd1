/*
 * Phone step of the password reminder, holding the bound number with a nine-character limit.
 * RequestResetPasswordSmsCommand calls no service in this class and only navigates to a start
 * screen. DoneCommand goes back to SMS login.
 */
using MvvmCross.Commands;
using LorviNo.Core.Commands.Authentication;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Networking.Models.Requests.Authentication;

namespace LorviNo.Core.ViewModels.Login
{
    public class RemindPasswordSmsViewModel : BaseApplicationMvxViewModel<string>
    {
        public IMvxCommand RequestResetPasswordSmsCommand => new MvxCommand(async () =>
        {
            // The simple start screen wins when both flags are set, and with neither flag set
            // email login is opened.
            if (InstanceConfig.Current.SimpleStartScreenEnabled)
                await NavigateTo<SimpleStartScreenViewModel, string>(string.Empty);
            else if (InstanceConfig.Current.StartScreenEnabled)
                await NavigateTo<StartScreenViewModel, string>(string.Empty);
            else
                await NavigateTo<LoginUsingEmailViewModel, string>(string.Empty);
        });

        public IMvxCommand DoneCommand => new MvxCommand(async () => await NavigateTo<LoginUsingSmsViewModel, string>(string.Empty));
        public string PhoneNumber { get; set; }
        public int PhoneMaxCharactersCount { get; private set; } = 9;
    }
}
