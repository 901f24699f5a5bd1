/*
 * Maps a bool to view visibility: true hides the view as Invisible, which keeps its layout space,
 * and false shows it.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Common
{
    public class BoolToInvisibilityConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
            => value
                ? ViewStates.Invisible
                : ViewStates.Visible;
    }
}
