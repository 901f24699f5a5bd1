/*
 * Maps a gender to its localized profile settings label.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Networking.Models.Requests.Settings;
using UserInterface = LorviNo.Core.Resources.UserInterface;

namespace LorviNo.Droid.Converters
{
    public class GenderEnumToStringConverter : MvxValueConverter<GenderType, string>
    {
        protected override string Convert(GenderType value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Male is tested, so any GenderType value other than Male shows the female label.
            string result = value == GenderType.Male ? 
                UserInterface.ProfileSettings_SexMale : 
                UserInterface.ProfileSettings_SexFemale;

            return result;
        }
    }
}
