/*
 * Two-way price binding whose decimal places come from the UserInterface.Price_Mask resource, with
 * parsing done through the mask helpers in StringExtensions.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters
{
    public class FloatToStringPriceConverter : MvxValueConverter<float, string>
    {
        protected override float ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Typed text is cut to the mask's digit count, reformatted with the currency
            // separator, then parsed; failure gives 0.
            if(float.TryParse(value.TrimToMask(UserInterface.Price_Mask).FormatAsPrice(false), out float output))
                return output;

            return 0;
        }

        protected override string Convert(float value, Type targetType, object parameter, CultureInfo culture)
        {
            // The comma's position in the mask sets the decimals: mask "000,00" gives 6 - 3 = 3,
            // hence format "0.00".
            int decimalCount = UserInterface.Price_Mask.Length - UserInterface.Price_Mask.IndexOf(',');
            return value.ToString($"0.{new string('0', decimalCount - 1)}");
        }
    }
}
