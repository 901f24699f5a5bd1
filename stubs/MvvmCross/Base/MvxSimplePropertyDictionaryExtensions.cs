// Stand-in for MvvmCross (ToSimplePropertyDictionary, in MvvmCross.Core where the app looks for
// it): flattens an object's readable public properties into a string dictionary for a request
// bundle.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MvvmCross.Core
{
    public static class MvxSimplePropertyDictionaryExtensions
    {
        public static IDictionary<string, string> ToSimplePropertyDictionary(this object input)
        {
            if (input == null)
            {
                return new Dictionary<string, string>();
            }

            if (input is IDictionary<string, string> alreadyDictionary)
            {
                return new Dictionary<string, string>(alreadyDictionary);
            }

            return input.GetType()
                        .GetProperties()
                        .Where(property => property.CanRead && property.GetIndexParameters().Length == 0)
                        .ToDictionary(
                            property => property.Name,
                            property => System.Convert.ToString(property.GetValue(input), CultureInfo.InvariantCulture));
        }
    }
}
