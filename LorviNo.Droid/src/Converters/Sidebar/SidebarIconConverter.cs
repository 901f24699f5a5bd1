/*
 * Maps a sidebar entry type to the drawable resource id of its icon for an MvvmCross binding. Five
 * types get their own icon, and every other value falls through to one shared default.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Data.DataStructures;

namespace LorviNo.Droid.Converters.Sidebar
{
    public class SidebarIconConverter : MvxValueConverter<SidebarType, int>
    {
        /// <summary>
        /// Returns a drawable resource id, not a drawable. None, Empty and unknown types get the
        /// fallback icon.
        /// </summary>
        protected override int Convert(SidebarType value, Type targetType, object parameter, CultureInfo culture)
        {
            // Each case returns directly, so a new SidebarType value added without a case here
            // gets the default icon and no compile error.
            switch (value)
            {
                case SidebarType.Message:
                    return Resource.Drawable.ic_sidebar_message;
                case SidebarType.Task:
                    return Resource.Drawable.ic_sidebar_task;
                case SidebarType.License:
                    return Resource.Drawable.ic_sidebar_license;
                case SidebarType.Wallet:
                    return Resource.Drawable.ic_sidebar_wallet;
                case SidebarType.Info:
                    return Resource.Drawable.ic_sidebar_info;
                default:
                    return Resource.Drawable.ic_sidebar_default;
            }
        }
    }
}
