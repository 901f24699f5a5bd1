/*
 * Picks the drawing color button background: the ellipse drawable with the _empty suffix when
 * true, the plain white ellipse otherwise.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters
{
    public class IsDrawingColorToBackgroundValueConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert (bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? Resource.Drawable.white_ellipse_button_empty : Resource.Drawable.white_ellipse_button;
        }
    }
}
