using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LorviNo.Core.Services.Exceptions
{
    /// <summary>
    /// Hands each exception to the handler that an ExceptionHandlerAttribute in the given assemblies
    /// names for its type (or a base type); with no such handler the exception is not handled.
    /// </summary>
    public class AttributeBasedExceptionHandlerFactory : IExceptionHandler
    {
        private readonly List<ExceptionHandlerAttribute> _handlerAttributes;

        public AttributeBasedExceptionHandlerFactory(IEnumerable<Assembly> assemblies)
        {
            _handlerAttributes = assemblies
                .SelectMany(a => a.GetTypes())
                .SelectMany(t => t.GetCustomAttributes<ExceptionHandlerAttribute>())
                .ToList();
        }

        public bool HandleException(Exception e)
        {
            var attribute = _handlerAttributes.FirstOrDefault(a => a.ExceptionTypeToCatch == e.GetType())
                            ?? _handlerAttributes.FirstOrDefault(a => a.ExceptionTypeToCatch.IsInstanceOfType(e));
            if (attribute == null)
            {
                return false;
            }

            var handler = (IExceptionHandler)Activator.CreateInstance(attribute.ExceptionHandlerType, true);
            return handler.HandleException(e);
        }
    }
}
