/*
 * Chooses the gender icon drawable ID: Male gets the male icon, and every other GenderType value,
 * not only Female, falls through to the female icon.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Networking.Models.Requests.Settings;
using UserInterface = LorviNo.Core.Resources.UserInterface;

namespace LorviNo.Droid.Converters
{
    public class GenderEnumToIconConverter : MvxValueConverter<GenderType, int>
    {
        protected override int Convert (GenderType value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == GenderType.Male ?Resource.Drawable.icMale : Resource.Drawable.icFemale;
        }
    }
}
