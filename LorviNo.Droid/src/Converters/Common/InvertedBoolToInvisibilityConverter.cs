/*
 * The reverse of the invisibility mapping: true shows the view, and false makes it Invisible, so
 * it still takes up its layout space.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Common
{
    public class InvertedBoolToInvisibilityConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
            => value
                ? ViewStates.Visible
                : ViewStates.Invisible;
    }
}
