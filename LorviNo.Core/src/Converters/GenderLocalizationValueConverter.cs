/*
 * Turns an optional gender into a localized label: null gives an empty string, Female the female
 * label, and any other value the male label.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Resources;
using LorviNo.Networking.Models.Requests.Settings;

namespace LorviNo.Core.Converters
{
    public class GenderLocalizationValueConverter : MvxValueConverter<GenderType?, string>
    {
        protected override string Convert(GenderType? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            if (value.Value == GenderType.Female)
                return UserInterface.ProfileSettings_SexFemale;

            return UserInterface.ProfileSettings_SexMale;
        }
    }
}
