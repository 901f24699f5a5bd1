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
            switch (value)
            {
                case SidebarType.Message:
                    return 2131165898;
                case SidebarType.Task:
                    return 2131165896;
                case SidebarType.License:
                    return 2131165899;
                case SidebarType.Wallet:
                    return 2131165897;
                case SidebarType.Info:
                    return 2131165900;
                default:
                    return 2131165676;
            }
        }
    }
}
