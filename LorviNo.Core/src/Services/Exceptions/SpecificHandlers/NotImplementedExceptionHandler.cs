/*
 * Handles NotImplementedException by publishing a dialog message that names the missing feature
 * from the exception's Message. It reports the exception as handled, so ExceptionGuard does not
 * log it.
 */
using System;
using LorviNo.Core.Messenging.Messages.Base;

namespace LorviNo.Core.Services.Exceptions.SpecificHandlers
{
    [ExceptionHandler(typeof(NotImplementedExceptionHandler), typeof(NotImplementedException))]
    internal class NotImplementedExceptionHandler : IExceptionHandler
    {
        public bool HandleException(Exception e)
        {
            ServicesLocation.Messenger.Publish(new MessageMvxDialog(this)
            {
                Title = "Feature is not available.",
                Message = "Please contact with application authors - feature " + e.Message + " is missing."
            });
            return true;
        }
    }
}
