/*
 * Turns a grouped fuel history section into its localized header text.
 */
using System;
using System.Globalization;
using MvvmCross.AdvancedRecyclerView.Data;
using MvvmCross.Converters;
using LorviNo.Core.Resources;
using UserInterface = LorviNo.Core.Resources.UserInterface;

namespace LorviNo.Droid.Converters
{
    public class FuelGroupNameToSectionNameConverter : MvxValueConverter<MvxGroupedData, string>
    {
        protected override string Convert (MvxGroupedData value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            // Compares the string form of the group key: "my" and "others" get their headers, and
            // any other key gives an empty header, just as a null group does above.
            return value.Key.ToString() switch
            {
                "my" => UserInterface.FuelHistory_MyHeader,
                "others" => UserInterface.FuelHistory_OtherHeader,
                _ => string.Empty
            };
        }
    }
}
