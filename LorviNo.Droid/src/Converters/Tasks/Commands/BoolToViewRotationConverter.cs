/*
 * Maps a bool to a rotation in degrees, 180 for true and 0 for false, to flip a bound view.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class BoolToViewRotationConverter : MvxValueConverter<bool, float>
    {
        protected override float Convert(bool value, Type targetType, object parameter, CultureInfo culture)
            => value ? 180 : 0;
    }
}
