/*
 * The reverse of the visibility mapping: true sets Gone, which removes the view and its space from
 * the layout, and false shows it.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Common
{
    public class InvertedBoolToVisibilityConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
            => value
                ? ViewStates.Gone
                : ViewStates.Visible;
    }
}
