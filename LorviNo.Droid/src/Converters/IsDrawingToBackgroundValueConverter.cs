/*
 * Chooses a button background resource: a white rectangle with a colored border while drawing is
 * on, a white ellipse otherwise.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters
{
    public class IsDrawingToBackgroundValueConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? Resource.Drawable.white_rectangle_with_color_border : Resource.Drawable.white_ellipse_button;
        }
    }
}
