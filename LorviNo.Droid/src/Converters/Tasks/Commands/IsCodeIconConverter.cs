/*
 * Returns a drawable resource id for a boolean: false gives the black scanner icon, and true gives
 * the barcode drawable.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class IsCodeIconConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
            {
                return Resource.Drawable.icon_24px_scanner_black;
            }
            
            return Resource.Drawable.barcode;
        }
    }
}
