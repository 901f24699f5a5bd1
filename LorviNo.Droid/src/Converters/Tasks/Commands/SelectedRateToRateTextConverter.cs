/*
 * Builds the label for a selected rating option. Options of RateType.None show their own Text, and
 * satisfaction options get a word chosen by where Position sits relative to half of MaxRating.
 * Anything else, including null, yields null.
 */
using MvvmCross.Converters;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class SelectedRateToRateTextConverter
        : MvxValueConverter<RateSelectableOption, string>
    {
        protected override string Convert(RateSelectableOption value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && value.RateType == RateType.None)
            {
                return value.Text;
            }

            if (value is not { RateType: RateType.Satisfation })
                return null;

            var rateText = "";
            // With MaxRating 10 the midpoint is 5, so Position 5 is neutral, 4 is bad, 3 or less
            // is very bad, 6 is good, and 7 or more is very good.
            var maxRating = value.MaxRating / 2;
            if (value.Position == maxRating)
            {
                rateText = UserInterface.OptionType_RateGroup_Neutral;
            }
            if (value.Position == maxRating - 1)
            {
                rateText = UserInterface.OptionType_RateGroup_Bad;
            }
            if (value.Position <= maxRating - 2)
            {
                rateText = UserInterface.OptionType_RateGroup_VeryBad;
            }
            if (value.Position == maxRating + 1)
            {
                rateText = UserInterface.OptionType_RateGroup_Good;
            }
            if (value.Position >= maxRating + 2)
            {
                rateText = UserInterface.OptionType_RateGroup_VeryGood;
            }

            return rateText;
        }
    }

}
