/*
 * Maps true to the app's primary_red colour resource and false to the platform's DarkerGray. The
 * colour is resolved through the application context on every conversion.
 */
using System;
using System.Globalization;
using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross.Converters;

namespace LorviNo.Droid.ValueConverters
{
    public class BooleanToPriceColorValueConverter : MvxValueConverter<bool, Color>
    {
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return new Color(
                ContextCompat.GetColor(
                    Android.App.Application.Context, value
                        ? Resource.Color.primary_red
                        : Android.Resource.Color.DarkerGray));
        }
    }
}
