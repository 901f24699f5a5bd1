// Stand-in for MvvmCross's binding core (the value conversions a binding makes between source
// and target types): a value is handed on as it is when it fits, else turned into the wanted
// type (text, enum by name or number, number, Android colour from an int).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Binding
{
    internal static class MvxValueTypes
    {
        public static object MakeSafe(object value, Type type)
        {
            if (type == null || type == typeof(object))
            {
                return value;
            }

            var underlying = Nullable.GetUnderlyingType(type);
            if (value == null)
            {
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            }

            if (type.IsInstanceOfType(value))
            {
                return value;
            }

            var wanted = underlying ?? type;
            if (wanted == typeof(string))
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }

            try
            {
                if (wanted.IsEnum)
                {
                    if (value is string text)
                    {
                        return Enum.Parse(wanted, text.Trim(), true);
                    }

                    return Enum.ToObject(wanted, Convert.ToInt64(value, CultureInfo.InvariantCulture));
                }

                if (wanted == typeof(bool) && value is string flag)
                {
                    return bool.Parse(flag.Trim());
                }

                var operatorMethod = FindConversionOperator(value.GetType(), wanted);
                if (operatorMethod != null)
                {
                    return operatorMethod.Invoke(null, new[] { value });
                }

                var constructor = wanted.GetConstructor(new[] { value.GetType() });
                if (wanted.IsValueType && constructor != null)
                {
                    return constructor.Invoke(new[] { value });
                }

                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(wanted))
                {
                    return Convert.ChangeType(value, wanted, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception exception) when (exception is FormatException || exception is InvalidCastException || exception is OverflowException || exception is ArgumentException)
            {
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            }

            return value;
        }

        private static MethodInfo FindConversionOperator(Type from, Type to)
        {
            return to.GetMethods(BindingFlags.Public | BindingFlags.Static)
                     .Concat(from.GetMethods(BindingFlags.Public | BindingFlags.Static))
                     .FirstOrDefault(method => (method.Name == "op_Implicit" || method.Name == "op_Explicit")
                                               && method.ReturnType == to
                                               && method.GetParameters().Length == 1
                                               && method.GetParameters()[0].ParameterType.IsAssignableFrom(from));
        }
    }
}
