/*
 * Builds the async command that signs a user in with the email and password held by
 * TypeInPasswordViewModel. It hides the keyboard, waits half a second, then requests a token with
 * the password auth type. On success it stores the first password and navigates to MainViewModel
 * with the client id; on failure it publishes an error sidebar message.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Networking.Models.Requests.Authentication;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Commands.Authentication
{
  public class SignInUsingEmailCommandBuilder : AsyncGuardedCommandBuilder
  {
    private readonly TypeInPasswordViewModel _typeInPasswordViewModel;
    private readonly IAuthenticationService _authenticationService;
    private readonly IUtilitiesService _utilitiesService;

    public SignInUsingEmailCommandBuilder(TypeInPasswordViewModel typeInPasswordViewModel, IAuthenticationService authenticationService, IUtilitiesService utilitiesService)
    {
      _typeInPasswordViewModel = typeInPasswordViewModel;
      _authenticationService = authenticationService;
      _utilitiesService = utilitiesService;
    }

    protected override async Task ExecuteCommandAction()
    {
      _utilitiesService.HideKeyboard();
      // The fixed 500 ms pause runs before the token request, so every sign-in attempt is delayed
      // by at least that long.
      await Task.Delay(500);
      var response = await _authenticationService.GetToken(_typeInPasswordViewModel.Email, _typeInPasswordViewModel.Password, AuthType.password);

      if (response.IsSuccess)
      {
        // Only the password from the first successful sign-in is kept; later successful sign-ins
        // leave the stored value unchanged.
        if (string.IsNullOrEmpty(LorviNoSettings.FirstPassword))
          LorviNoSettings.FirstPassword = _typeInPasswordViewModel.Password;

        // A null ClientId passes null as the navigation parameter.
        await _typeInPasswordViewModel.NavigateTo<MainViewModel, string>(response.Results.User.ClientId?.ToString());
      }
      else
      {
        ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new SidebarPresentationData
        {
          Message = response.FormattedErrorMessages,
          Duration = 4000,
          SidebarType = SidebarType.Error
        }));
      }
    }
  }
}
