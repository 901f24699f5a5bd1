/*
 * Sets the system messages button background tint to white while the messages are visible and
 * black otherwise.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters
{
    public class SystemMessagesVisibleBackgroundTint : MvxValueConverter<bool, Android.Graphics.Color>
    {
        protected override Color Convert (bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? Color.White : Color.Black;
        }
    }
}
