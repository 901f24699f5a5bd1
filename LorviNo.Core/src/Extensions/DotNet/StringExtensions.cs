/*
 * Offers string helpers for price masks, numbered template placeholders, HTML stripping and UTC
 * labels. The price helpers read the UserInterface.Price_Mask resource, where the comma's position
 * sets the decimal digit count. TrimToMask cuts typed text to the mask's digit count before
 * FormatAsPrice rebuilds it with zero padding and the current culture's currency decimal
 * separator.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Extensions.DotNet
{
    public static class StringExtensions
    {
        /// <summary>
        /// With mask "000,00" and "," as the culture's separator, "12" becomes "000,12", "12345"
        /// becomes "123,45" and "001234" loses its first zero to become "012,34"; the separator
        /// always precedes the mask's decimal digits.
        /// </summary>
        public static string FormatAsPrice(this string input, bool ignoreMaskLength = false)
        {
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            // Unless ignoreMaskLength is set, input is cut to the mask's full length, comma
            // included. A one-character mask never cuts.
            if (!ignoreMaskLength && input.Length >= UserInterface.Price_Mask.Length && UserInterface.Price_Mask.Length > 1)
                input = input.Substring(0, UserInterface.Price_Mask.Length);

            string mask = UserInterface.Price_Mask;
            int indexOfDecimalSeparator = mask.IndexOf(',');

            mask = mask.Replace(",", "");

            StringBuilder stringBuilder = new StringBuilder();
            if (string.IsNullOrEmpty(input))
            {
                stringBuilder.Append(mask);
            }
            else
            {
                input = input.Replace(",", "");

                stringBuilder.Append(input);
                // A first digit other than zero leaves the digits unchanged after the append and
                // the removal below; a leading zero shifts every digit left, dropping that zero.
                if (stringBuilder[0] != '0')
                {
                    stringBuilder.Append(input[input.Length - 1]);
                }
                else
                {
                    for (int i = 0; i < stringBuilder.Length - 1; i++)
                    {
                        stringBuilder[i] = stringBuilder[i + 1];
                    }

                    stringBuilder[stringBuilder.Length - 1] = input[input.Length - 1];
                }

                stringBuilder.Remove(stringBuilder.Length - 1, 1);

                while (stringBuilder.Length < mask.Length)
                    stringBuilder.Insert(0, "0");
            }

            if (indexOfDecimalSeparator > 0)
            {
                if (input.Length >= mask.Length)
                {
                    // Longer results move the separator right by the excess, keeping the decimal
                    // count fixed: 6 digits with mask "000,00" give index 4.
                    indexOfDecimalSeparator = indexOfDecimalSeparator + stringBuilder.Length - mask.Length;
                }
                stringBuilder.Insert(indexOfDecimalSeparator, CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// A one-character mask, or input no longer than the mask's digit count, returns the input
        /// unchanged; with mask "000,00", "1234567" becomes "12345".
        /// </summary>
        public static string TrimToMask(this string input, string mask)
        {
            if(mask.Length == 1)
                return input;

            int minMaskLength = mask.Replace(",", string.Empty).Length;

            if (input.Length <= minMaskLength)
                return input;

            return input.Substring(0, minMaskLength);
        }

        /// <summary>
        /// Removes every "UTC" substring and nothing else, so "12:00 UTC" becomes "12:00 " with its
        /// trailing space.
        /// </summary>
        public static string RemoveUTCOffset(this string input)
        {
            return input.Replace("UTC", string.Empty);
        }
        
        public static string MapDynamicValues(this string input, Models.Tasks.DynamicValues values, Models.Tasks.DynamicValues agentValues = null) 
        {
            if(string.IsNullOrEmpty(input)) 
            {
                return input;
            }

            string valueKey = "DynamicValue";

            if(values != null) 
            {
                // Every property name containing DynamicValue must leave a whole number once that
                // text is removed, or int.Parse throws; sorting is numeric, so DynamicValue10
                // follows DynamicValue2.
                var valuesProperties = values.GetType().GetProperties().
                    Where(p => p.Name.Contains(valueKey)).
                    OrderBy(p => int.Parse(p.Name.Replace(valueKey, string.Empty))).
                    ToArray();

                for (int i = 0; i < valuesProperties.Count(); i++)
                {
                    // N is the property's position in sorted order plus one, not its suffix:
                    // DynamicValue1, DynamicValue2 and DynamicValue5 fill {{value_1}}, {{value_2}}
                    // and {{value_3}}.
                    var valueTemplate = "{{" + string.Format("value_{0}", i + 1) + "}}";
                    object actualValue = valuesProperties[i].GetValue(values);

                    if (input.Contains(valueTemplate) && actualValue != null)
                    {
                        input = input.Replace(valueTemplate, actualValue.ToString());
                    }
                }
            }
            
            if(agentValues != null) 
            {
                var valuesAgentProperties = agentValues.GetType().GetProperties().
                    Where(p => p.Name.Contains(valueKey)).
                    OrderBy(p => int.Parse(p.Name.Replace(valueKey, string.Empty))).
                    ToArray();

                for (int i = 0; i < valuesAgentProperties.Count(); i++)
                {
                    var valueTemplate = "{{" + string.Format("value_agent_{0}", i + 1) + "}}";
                    object actualValue = valuesAgentProperties[i].GetValue(agentValues);

                    if (input.Contains(valueTemplate) && actualValue != null)
                    {
                        input = input.Replace(valueTemplate, actualValue.ToString());
                    }
                }
            }

            return input;
        }

        public static string TrimHTML(this string input, bool translateBRintoSpace = false)
        {
            if(string.IsNullOrEmpty(input)) 
                return string.Empty;

            // Line breaks become spaces first, because the tag removal below would otherwise join
            // the words: "a<br>b" gives "a b" here but "ab" without the flag.
            if(translateBRintoSpace) 
            {
                input = input.Replace("<br>", " ");
                input = input.Replace("&lt;br&gt;", " ");
            }

            // The lazy pattern removes each tag up to its nearest ">"; since "." skips newlines, a
            // tag split across lines stays, and escaped tags go in a second pass.
            var output = Regex.Replace(input, "<.*?>", string.Empty);
            output = Regex.Replace(output, "&lt;.*?&gt;", string.Empty);

            return Regex.Replace(output, "&nbsp;", " ");
        }
    }
}
