/*
 * Ignores the bound value entirely. The view is hidden whenever the current instance configuration
 * disables profile editing, and visible otherwise.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;
using LorviNo.Core.Configuration;

namespace LorviNo.Droid.ValueConverters
{
    public class EditEnabledToVisibilityValueConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!InstanceConfig.Current.ProfileEditEnabled)
            {
                return ViewStates.Gone;
            }
            
            return ViewStates.Visible;
        }
    }
}
