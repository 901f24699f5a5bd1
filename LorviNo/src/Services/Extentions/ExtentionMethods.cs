/*
 * Reads attribute T from the field an enum value names, via reflection, and yields null when no
 * such field or attribute exists.
 */
using System;
using System.Linq;
using System.Reflection;

namespace LorviNo.Services.Extentions
{
    public static class ExtentionMethods
    {
        public static T EnumAttribute<T>(this Enum item) where T : System.Attribute
        {
            var description = item.GetType()
                   .GetMember(item.ToString())
                   .FirstOrDefault();

            return description?.GetCustomAttribute<T>();
        }
    }
}
