/*
 * An exception type of its own, so callers can catch this case apart from others; the message
 * comes from the caller.
 */
using System;

namespace LorviNo.Core.Exceptions
{
    public class UnableToUploadTimeoutException : Exception
    {
        public UnableToUploadTimeoutException(string str) : base(str) { }
    }
}
