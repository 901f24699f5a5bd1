/*
 * Maps a bound bool to an Android input type: true gives the numeric input class, and false gives
 * InputTypes.Null, which sets no input class.
 */
using System;
using System.Globalization;
using Android.Text;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Common
{
    public class BoolToEditTextEditableConverter : MvxValueConverter<bool, InputTypes>
    {
        protected override InputTypes Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value
                ? InputTypes.ClassNumber
                : InputTypes.Null;
        }
    }
}
