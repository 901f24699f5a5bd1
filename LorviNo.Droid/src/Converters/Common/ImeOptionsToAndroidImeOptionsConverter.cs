/*
 * Translates the core ImeOptions setting into the Android IME action for a bound text field, so
 * shared settings can pick the keyboard's action key.
 */
using System;
using Android.Views.InputMethods;
using MvvmCross.Converters;
using LorviNo.Core.Models.Settings;

namespace LorviNo.Droid.Converters.Common
{
    public class ImeOptionsToAndroidImeOptionsConverter : MvxValueConverter<ImeOptions, ImeAction>
    {
        protected override ImeAction Convert(ImeOptions value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            switch (value)
            {
                case ImeOptions.Next:
                    return ImeAction.Next;
                case ImeOptions.Done:
                    return ImeAction.Done;

                // Only Next and Done have a mapping, and any other member or cast value throws.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
