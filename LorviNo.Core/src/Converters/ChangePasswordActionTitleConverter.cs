/*
 * Picks the profile settings button caption: false gives the change-password text and true the
 * edit text.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters
{
    public class ChangePasswordActionTitleConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == false ? UserInterface.ProfileSettings_ChangePasswordButton : UserInterface.ProfileSettings_EditButton;
        }
    }
}
