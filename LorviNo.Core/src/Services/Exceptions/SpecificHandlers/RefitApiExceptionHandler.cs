/*
 * Turns Refit ApiException status codes into full-width sidebar toasts published through
 * ShowSidebarMvxMessage. Any other exception type is declined by returning false.
 */
using System;
using System.Net;
using Acr.UserDialogs;
using Refit;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Services.Exceptions.SpecificHandlers
{
    [ExceptionHandler(typeof(RefitApiExceptionHandler), typeof(ApiException))]
    public class RefitApiExceptionHandler : IExceptionHandler
    {
        public bool HandleException(Exception e)
        {
            var apiException = e as ApiException;
            // A non-ApiException is declined, so ExceptionGuard falls through to logging.
            if (apiException is null)
                return false;

            // Codes not listed here, and PaymentRequired, Forbidden, NotImplemented and
            // BadGateway, show nothing. GatewayTimeout and RequestTimeout share the timeout toast,
            // and ServiceUnavailable and InternalServerError share the server-error toast.
            switch (apiException.StatusCode)
            {
                case HttpStatusCode.BadRequest:
                    SendToast(UserInterface.Toast_InvalidRequest);
                    break;
                case HttpStatusCode.NotFound:
                    // A 404 is shown to the user as a lost connection rather than a missing
                    // resource.
                    SendToast(UserInterface.Toast_ConnectionLost);
                    break;
                case HttpStatusCode.ServiceUnavailable:
                    SendToast(UserInterface.Toast_InternalServerError);
                    break;
                case HttpStatusCode.GatewayTimeout:
                    SendToast(UserInterface.Toast_Timeout);
                    break;
                case HttpStatusCode.RequestTimeout:
                    SendToast(UserInterface.Toast_Timeout);
                    break;
                case HttpStatusCode.InternalServerError:
                    SendToast(UserInterface.Toast_InternalServerError);
                    break;
                case HttpStatusCode.Unauthorized:
                    HandleUnauthorized();
                    break;
                case HttpStatusCode.PaymentRequired:
                    break;
                case HttpStatusCode.Forbidden:
                    break;
                case HttpStatusCode.NotImplemented:
                    break;
                case HttpStatusCode.BadGateway:
                    break;
            }

            // Every ApiException counts as handled, whether or not a toast was shown, so none of
            // them reach LogException.
            return true;
        }

        private void  HandleUnauthorized()
        {
        }

        private void SendToast(string content)
        {
            ShowSidebarMvxMessage.Publish(this, null, content, SidebarType.FullWidth);
        }
    }
}
