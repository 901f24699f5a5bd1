/*
 * Appends a localized category ending to a count, with one form for 1, another for exactly 2–4 and
 * a third for everything else.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.Help
{
    public class NumberOfGoodReviewsToTextConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            // Because values are matched exactly, 22 or -2 fall to the default ending. No space is
            // inserted between the number and the ending.
            switch (value)
            {
                case 1:
                    return value + UserInterface.HelpMenu_Category_SingleEnding;
                case 2:
                case 3:
                case 4:
                    return value + UserInterface.HelpMenu_Category_234Ending;
                default:
                    return value + UserInterface.HelpMenu_Category_AllEnding;
            }
        }
    }
}
