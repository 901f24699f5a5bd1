/*
 * Appends a localized ending to a count, choosing among three forms.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.Help
{
    public class ItemsNumberToTextConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only exactly 1, 2, 3 or 4 pick the special endings; 0, 12, 22 and negatives use the
            // general one. The ending is concatenated with no space, e.g. 3 gives "3" plus the 2–4
            // ending.
            switch (value)
            {
                case 1:
                    return value + UserInterface.HelpMenu_Results_SingleEnding;
                case 2:
                case 3:
                case 4:
                    return value + UserInterface.HelpMenu_Results_234Ending;
                default:
                    return value + UserInterface.HelpMenu_Results_AllEnding;
            }
        }
    }
}
