// Stand-in for MvvmCross (MvxException): the exception MvvmCross throws for its own failures
// (navigation to a view model that cannot be built, a missing presenter).
using System;

namespace MvvmCross.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException(string message) : base(message)
        {
        }

        public MvxException(Exception innerException, string message) : base(message, innerException)
        {
        }
    }
}
