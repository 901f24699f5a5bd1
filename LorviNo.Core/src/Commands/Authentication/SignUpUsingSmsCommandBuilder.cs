/*
 * Starts phone-number sign-up by requesting an SMS code and then opening the passcode screen. The
 * command hides the keyboard, asks for the SMS permission, strips spaces from the entered number
 * and prefixes the country code 48. Only a nine-character result triggers the resend call; any
 * other length ends the command with no message. On success the prefixed number is passed to the
 * passcode view model, and on failure an error sidebar follows a 1.5 second pause.
 */
using System;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Core.Services.Authentication;
using LorviNo.Networking.Models.Requests.Authentication;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using LorviNo.Core.Services;

namespace LorviNo.Core.Commands.Authentication
{
  public class SignUpUsingSmsCommandBuilder : AsyncGuardedCommandBuilder
  {
    private readonly INavigatingObject _navigatingObject;
    private readonly PhoneNumberViewModel _phoneNumberViewModel;
    private readonly IAuthenticationService _authenticationService;
    private readonly IUtilitiesService _utilitiesService;

    public SignUpUsingSmsCommandBuilder(PhoneNumberViewModel vm, INavigatingObject no, IAuthenticationService authenticationService, IUtilitiesService utilitiesService)
    {
      _phoneNumberViewModel = vm;
      _navigatingObject = no;
      _authenticationService = authenticationService;
      _utilitiesService = utilitiesService;
    }

    protected override async Task ExecuteCommandAction()
    {
      _utilitiesService.HideKeyboard();
      // The permission result is not inspected, so the flow goes on whether or not it was granted.
      await CrossPermissions.Current.RequestPermissionsAsync(Permission.Sms);
      // Example: "600 700 800" becomes "600700800", which has length 9, so "48600700800" is sent
      // and passed on.
      var justNumber = _phoneNumberViewModel.PhoneNumber.Replace(" ", "");
      var numberFormatedWithCode = "48" + justNumber;
      if (justNumber.Length == 9)
      {
        var response = await _authenticationService.ResendSmsCode(
          string.Empty, 
          numberFormatedWithCode, 
          CodeType.Phone);

        if (response.IsSuccess)
        {
          await _navigatingObject.NavigateTo<PassCodeViewModel, string>(numberFormatedWithCode);
        }
        else
        {
          await Task.Delay(1500);
          ShowSidebarMvxMessage.Publish(this, null, response.FormattedErrorMessages, SidebarType.Error, 6000);
        }
      }
    }
  }
}
