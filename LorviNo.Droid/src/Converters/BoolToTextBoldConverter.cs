/*
 * Two converters that choose bold or regular default typeface for text: one from a flag, one from
 * a count.
 */
using System;
using Android.Graphics;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters
{
    public class BoolToTextBoldConverter : MvxValueConverter<bool, Typeface>
    {
        protected override Typeface Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value ? Typeface.DefaultBold : Typeface.Default;
        }
    }
    
    public class StartedCountToTextBoldConverter : MvxValueConverter<int, Typeface>
    {
        /// <summary>
        /// Any count above zero is bold; zero or a negative count stays regular.
        /// </summary>
        protected override Typeface Convert(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value > 0 ? Typeface.DefaultBold : Typeface.Default;
        }
    }
}
