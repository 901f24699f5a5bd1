/*
 * Maps a sidebar entry type to the color of its title by choosing one hex string per type and
 * parsing it at the end.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Converters;
using LorviNo.Core.Data.DataStructures;

namespace LorviNo.Droid.Converters.Sidebar
{
    public class SidebarTitleColorConverter : MvxValueConverter<SidebarType, Color>
    {
        protected override Color Convert(SidebarType value, Type targetType, object parameter, CultureInfo culture)
        {
            // "#000000" is the black that None, Empty and unknown types keep.
            var color = "#000000";
            // Message and Task share one color, License and Wallet share another, and Info has a
            // third. None and Empty break without changing the color.
            switch (value)
            {
                case SidebarType.Message:
                case SidebarType.Task:
                    color = "#ff3c42";
                    break;

                case SidebarType.License:
                case SidebarType.Wallet:
                    color = "#08b853";
                    break;

                case SidebarType.Info:
                    color = "#ff8543";
                    break;

                case SidebarType.None:
                case SidebarType.Empty:
                    break;
            }

            return Color.ParseColor(color);
        }
    }
}
