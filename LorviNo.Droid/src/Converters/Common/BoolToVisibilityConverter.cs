/*
 * Maps a bool to view visibility: true shows the view, and false sets Gone, which also removes the
 * view's space from the layout.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Common
{
    public class BoolToVisibilityConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
            => value
                ? ViewStates.Visible
                : ViewStates.Gone;
    }
}
