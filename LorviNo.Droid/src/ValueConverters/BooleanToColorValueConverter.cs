/*
 * Binds a boolean to a colour. True resolves the main_orange resource and false the button
 * resource. Both are read through the application context, so no activity is needed.
 */
using System;
using System.Globalization;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using LorviNo.Core.Configuration;

namespace LorviNo.Droid.ValueConverters
{
    public class BooleanToColorValueConverter : MvxValueConverter<bool, Color>
    {
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return new Color(
                ContextCompat.GetColor(
                    Android.App.Application.Context, value
                        ? Resource.Color.main_orange
                        : Resource.Color.button));
        }
    }
}
