/*
 * Exception marking a failed media upload, with a message supplied by the caller.
 */
using System;

namespace LorviNo.Core.Exceptions
{
    public class UnableToUploadMediaException : Exception
    {
        public UnableToUploadMediaException(string str) : base(str) { }
    }
}
