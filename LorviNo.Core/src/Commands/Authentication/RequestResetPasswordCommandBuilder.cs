/*
 * Requests a password reset for the email typed into the remind-password view model. A null or
 * empty email is rejected with an error sidebar before the service is called. On success a success
 * sidebar is published and the view model closes two seconds later. On failure the response's
 * formatted error messages are shown instead.
 */
using System;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Core.Services.Authentication;

namespace LorviNo.Core.Commands.Authentication
{
  public class RequestResetPasswordCommandBuilder : AsyncGuardedCommandBuilder
  {
    private readonly IAuthenticationService _service;
    private readonly RemindPasswordEmailViewModel _viewModel;

    public RequestResetPasswordCommandBuilder(IAuthenticationService service, RemindPasswordEmailViewModel viewModel)
    {
      _service = service;
      _viewModel = viewModel;
    }

    protected override async Task ExecuteCommandAction()
    {
      if (string.IsNullOrEmpty(_viewModel.Email))
      {
        ShowSidebarMvxMessage.Publish(this, null, UserInterface.ResetPassword_EmailEmpty, SidebarType.Error, 6000);
        return;
      }

      var response = await _service.ResetPassword(_viewModel.Email);

      if (response.IsSuccess)
      {
        ShowSidebarMvxMessage.Publish(this, null, UserInterface.ResetPassword_EmailSent, SidebarType.Success, 6000);
        // Closing waits two seconds after the success sidebar is published.
        await Task.Delay(2000);
        await _viewModel.Close();
      }
      else
      {
        ShowSidebarMvxMessage.Publish(this, null, response.FormattedErrorMessages, SidebarType.Error, 6000);
      }
    }
  }
}
