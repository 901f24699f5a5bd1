// Stand-in for the Realm database library (Realms namespace): the base class of stored objects.
// Get-only list properties are given an empty list, as Realm's weaver does on a device.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Realms
{
    public abstract class RealmObject
    {
        protected RealmObject()
        {
            foreach (var field in GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                var type = field.FieldType;
                if (field.GetValue(this) == null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IList<>))
                {
                    field.SetValue(this, Activator.CreateInstance(typeof(List<>).MakeGenericType(type.GetGenericArguments())));
                }
            }
        }

        public bool IsManaged { get; internal set; }

        public bool IsValid => true;
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PrimaryKeyAttribute : Attribute
    {
    }
}

namespace Realms
{
    /// <summary>Linker hint that Realm ships; it has no effect here.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;

        public bool Conditional;
    }
}

namespace Realms
{
    /// <summary>Gives the reflection info of a stored type.</summary>
    public static class TypeInfoHelper
    {
        public static TypeInfo GetInfo<T>()
        {
            return typeof(T).GetTypeInfo();
        }
    }
}
