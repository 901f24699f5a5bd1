/*
 * Maps an achievement data type to the localized text of its right-hand label, drawn from
 * UserInterface resources.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using static LorviNo.Core.Models.Menu.AchievementData;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.Menu
{
    public class AchievementDataTypeToRightLabelTextConverter : MvxValueConverter<AchievementDataType, string>
    {
        protected override string Convert(AchievementDataType value, Type targetType, object parameter,
            CultureInfo culture)
        {
            switch (value)
            {
                case AchievementDataType.Range:
                    return UserInterface.Achievements_Availability;
                case AchievementDataType.Tasks:
                    return UserInterface.Achievements_NotFinished;
                case AchievementDataType.Trainings:
                    return UserInterface.Achievements_Trainings_Started;
                // Values not listed produce an empty label rather than throwing an exception.
                default:
                    return string.Empty;
            }
        }
    }
}
