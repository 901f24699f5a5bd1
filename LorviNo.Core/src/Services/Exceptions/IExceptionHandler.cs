/*
 * Takes an exception and returns a bool result for the caller to act on.
 */
using System;

namespace LorviNo.Core.Services.Exceptions
{
    public interface IExceptionHandler
    {
        bool HandleException(Exception e);
    }
}
