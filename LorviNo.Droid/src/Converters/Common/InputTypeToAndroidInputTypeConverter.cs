/*
 * Translates the core InputType setting into an Android input class: String becomes text input and
 * Number becomes numeric input.
 */
using System;
using Android.Text;
using MvvmCross.Converters;
using LorviNo.Core.Models.Settings;

namespace LorviNo.Droid.Converters.Common
{
    public class InputTypeToAndroidInputTypeConverter : MvxValueConverter<InputType, InputTypes>
    {
        protected override InputTypes Convert(InputType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            switch (value)
            {
                case InputType.String:
                    return InputTypes.ClassText;
                case InputType.Number:
                    return InputTypes.ClassNumber;
                // Any other value throws ArgumentOutOfRangeException rather than picking a default
                // input class.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
