/*
 * Returns the menu button drawable: the plain holo menu while system messages are hidden, the
 * inverse version while they are visible.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters
{
    public class SystemMessagesVisibleToButtonResourceIdConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert (bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value ? Resource.Drawable.holo_menu : Resource.Drawable.holo_menu_inverse;
        }
    }
    
}
