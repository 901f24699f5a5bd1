/*
 * Confirms the code typed on the passcode screen against the phone number held by that screen's
 * view model, using the authentication service. On success it navigates to the main view model
 * with an empty string parameter. On failure it waits, clears the entered code and publishes an
 * error sidebar message for six seconds.
 */
using System;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Commands.Authentication
{
  public class ConfirmCodeCommandBuilder : AsyncGuardedCommandBuilder
  {
    private readonly PassCodeViewModel _passCodeViewModel;
    private readonly IAuthenticationService _authenticationService;

    public ConfirmCodeCommandBuilder(PassCodeViewModel passCodeViewModel, IAuthenticationService authenticationService)
    {
      _passCodeViewModel = passCodeViewModel;
      _authenticationService = authenticationService;
    }

    protected override async Task ExecuteCommandAction()
    {
      var response = await _authenticationService.ConfirmPin(_passCodeViewModel.CodeString, _passCodeViewModel.PhoneNumber);

      if (response.IsSuccess == true)
      {
        await _passCodeViewModel.NavigateTo<MainViewModel, string>(string.Empty);
      }
      else
      {
        // The entered code is kept for 1.5 seconds, then cleared, and only then is the wrong-pin
        // message published.
        await Task.Delay(1500);
        _passCodeViewModel.CodeString = string.Empty;

        ShowSidebarMvxMessage.Publish(this, null, UserInterface.WrongPinCode, SidebarType.Error, 6000);
      }
    }
  }
}
