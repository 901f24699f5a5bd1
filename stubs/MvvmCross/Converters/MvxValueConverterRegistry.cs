// Stand-in for MvvmCross (IMvxValueConverterRegistry, IMvxValueConverterLookup,
// MvxValueConverterRegistry): converters by the name that bindings use, filled by hand or from an
// assembly, where "XyzValueConverter" and "XyzConverter" are both registered as "Xyz".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Converters
{
    public interface IMvxValueConverterRegistry
    {
        void AddOrOverwrite(string name, IMvxValueConverter converter);

        void AddOrOverwriteFrom(Assembly assembly);
    }

    public interface IMvxValueConverterLookup
    {
        IMvxValueConverter Find(string name);
    }

    public class MvxValueConverterRegistry : IMvxValueConverterRegistry, IMvxValueConverterLookup
    {
        private readonly Dictionary<string, IMvxValueConverter> _converters = new Dictionary<string, IMvxValueConverter>();

        public void AddOrOverwrite(string name, IMvxValueConverter converter)
        {
            lock (_converters)
            {
                _converters[name] = converter;
            }
        }

        public void AddOrOverwriteFrom(Assembly assembly)
        {
            var converterTypes = assembly.GetTypes()
                                         .Where(type => !type.IsAbstract
                                                        && !type.ContainsGenericParameters
                                                        && typeof(IMvxValueConverter).IsAssignableFrom(type)
                                                        && type.GetConstructor(Type.EmptyTypes) != null);
            foreach (var type in converterTypes)
            {
                AddOrOverwrite(NameOf(type), (IMvxValueConverter)Activator.CreateInstance(type));
            }
        }

        public IMvxValueConverter Find(string name)
        {
            lock (_converters)
            {
                return name != null && _converters.TryGetValue(name, out var converter) ? converter : null;
            }
        }

        private static string NameOf(Type type)
        {
            foreach (var suffix in new[] { "ValueConverter", "Converter" })
            {
                if (type.Name.EndsWith(suffix, StringComparison.Ordinal) && type.Name.Length > suffix.Length)
                {
                    return type.Name.Substring(0, type.Name.Length - suffix.Length);
                }
            }

            return type.Name;
        }
    }
}
