/*
 * Pairs a handler type with the exception type it handles; both are set once in the constructor
 * and are read-only from outside.
 */
using System;

namespace LorviNo.Core.Services.Exceptions
{
    public class ExceptionHandlerAttribute : Attribute
    {
        public Type ExceptionTypeToCatch { get; private set; }

        public Type ExceptionHandlerType { get; private set; }

        public ExceptionHandlerAttribute(Type exceptionHandlerType, Type exceptionTypeToCatch)
        {
            ExceptionHandlerType = exceptionHandlerType;
            ExceptionTypeToCatch = exceptionTypeToCatch;
        }
    }
}
