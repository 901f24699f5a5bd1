/*
 * Shows the volume-on chat icon when notifications are selected and the volume-off icon when they
 * are not, as drawable IDs.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters
{
    public class IsNotificationsSelectedToIconConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert (bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? Resource.Drawable.ic_volume_on_chat_24dp : Resource.Drawable.ic_volume_off_chat_24dp;
        }
    }
}
