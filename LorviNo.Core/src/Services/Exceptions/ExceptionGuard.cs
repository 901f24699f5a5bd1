/*
 * Routes an exception to one injected handler and falls back to LogException only when that
 * handler returns false, meaning it did not deal with the exception.
 */
using System;

namespace LorviNo.Core.Services.Exceptions
{
    public class ExceptionGuard
    {
        private readonly IExceptionHandler _exceptionHandler;

        public ExceptionGuard (IExceptionHandler exceptionHandler)
        {
            _exceptionHandler = exceptionHandler;
        }
        
        public void OnException(Exception e)
        {   
            var isExcHandled = _exceptionHandler.HandleException(e);

            if (!isExcHandled)
            {
                LogException(e);    
            }
        }

        private void LogException(Exception e)
        {
        }
    }
}
