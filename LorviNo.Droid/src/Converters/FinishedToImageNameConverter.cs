/*
 * Gives the image name for an item's state: a checkbox SVG when finished, an arrow PNG otherwise,
 * both with a "res:" prefix.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters
{
    public class FinishedToImageNameConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert (bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? "res:checkbox.svg" : "res:arrow.png";
        }
    }
}
