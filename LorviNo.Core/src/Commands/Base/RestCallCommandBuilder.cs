/*
 * Provides base commands that run one REST call built by a subclass and then react to the
 * response, in an untyped form and a form whose response carries a typed result. The subclass only
 * builds the call from the injected service. The sealed command action awaits the call and passes
 * the response handling to EnqueueAfterCommandExecuted. That handling publishes a success sidebar
 * on success or a failure dialog carrying the error text on failure, and subclasses can override
 * either reaction.
 */
using System.Threading.Tasks;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Networking.Extensions;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Commands.Base
{
  public abstract class RestCallCommandBuilder : AsyncGuardedCommandBuilder
  {
    private readonly IRestService _restService;

    protected abstract Task<Response> ExecuteRestCall(IRestService restService);

    protected abstract string SuccessToastContent { get; }

    protected RestCallCommandBuilder(IRestService restService)
    {
      _restService = restService;
    }

    protected sealed override async Task ExecuteCommandAction()
    {
      var responseTask = ExecuteRestCall(_restService);
      var response = await responseTask;

      // The response is not handled inline; Handle, and with it OnSuccess or OnFailure, runs from
      // the callback given to EnqueueAfterCommandExecuted.
      EnqueueAfterCommandExecuted(() => response.Handle(
              onSuccess: OnSuccess,
              onFailure: OnFailure));
    }

    protected virtual void OnSuccess()
    {
      ShowSidebarMvxMessage.Publish(this, null, SuccessToastContent, SidebarType.Success, 6000);
    }

    protected virtual void OnFailure(string errorMsg)
    {
      ServicesLocation.Messenger.Publish(new MessageMvxDialog(this)
      {
        Title = UserInterface.Response_FailedMessage,
        Message = errorMsg
      });
    }

  }

  public abstract class RestCallCommandBuilder<TResponseResult> : AsyncGuardedCommandBuilder
  {
    private readonly IRestService _restService;

    /// <summary>
    /// Defaults to an empty string, so a subclass that doesn't override it gets a success sidebar
    /// with no text; the untyped base makes this property abstract instead.
    /// </summary>
    protected virtual string SuccessToastContent { get; } = string.Empty;

    protected abstract Task<Response<TResponseResult>> ExecuteRestCall(IRestService restService);

    protected RestCallCommandBuilder(IRestService restService)
    {
      _restService = restService;
    }

    protected sealed override async Task ExecuteCommandAction()
    {
      var responseTask = ExecuteRestCall(_restService);
      var response = await responseTask;

      // response.Results is read inside the callback, only when the success branch runs.
      EnqueueAfterCommandExecuted(() => response.Handle(
              onSuccess: () => OnSuccess(response.Results),
              onFailure: OnFailure));
    }

    protected virtual void OnSuccess(TResponseResult responseResult)
    {
      ShowSidebarMvxMessage.Publish(this, null, SuccessToastContent, SidebarType.Success, 6000);
    }

    protected virtual void OnFailure(string errorMsg)
    {
      ServicesLocation.Messenger.Publish(new MessageMvxDialog(this)
      {
        Title = UserInterface.Response_FailedMessage,
        Message = errorMsg
      });
    }
  }
}
