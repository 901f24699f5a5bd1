/*
 * Maps a bool to a drawable resource id for a binding: true gives the active background drawable
 * and false the inactive one, with no context lookup.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters
{
    public class ChangePasswordIconBackgroundColorConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert (bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns fixed resource ids for true and false.
            return value ? Resource.Drawable.change_password_icon_background_active : Resource.Drawable.change_password_icon_background_inactive;
        }
    }
}
