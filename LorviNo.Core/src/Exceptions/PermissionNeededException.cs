/*
 * Exception with a fixed message saying a permission is needed for the operation.
 */
using System;
namespace LorviNo.Core.Exceptions
{
    public class PermissionNeededException : Exception
    {
        public PermissionNeededException() : base("Permission is needed to perform this operation") { }
    }
}
