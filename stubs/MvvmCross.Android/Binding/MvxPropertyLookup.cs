// Stand-in for MvvmCross's binding core (the reflection that finds a bound property): the most
// derived public property of a name, so that a "new" property hides the one of its base.
using System;
using System.Reflection;

namespace MvvmCross.Binding
{
    internal static class MvxPropertyLookup
    {
        public static PropertyInfo Find(Type type, string name)
        {
            for (var current = type; current != null; current = current.BaseType)
            {
                var property = current.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    return property;
                }
            }

            foreach (var contract in type.GetInterfaces())
            {
                var property = contract.GetProperty(name);
                if (property != null)
                {
                    return property;
                }
            }

            return null;
        }

        public static EventInfo FindEvent(Type type, string name)
        {
            for (var current = type; current != null; current = current.BaseType)
            {
                var found = current.GetEvent(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
