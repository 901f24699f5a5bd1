/*
 * Maps each achievement data type to one of the UserInterface resource strings, used as the text
 * of a tile's left label.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using static LorviNo.Core.Models.Menu.AchievementData;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.Menu
{
    /// <summary>
    /// Left label of an achievement tile; types not listed get an empty string.
    /// </summary>
    public class AchievementDataTypeToLeftLabelTextConverter : MvxValueConverter<AchievementDataType, string>
    {
        /// <summary>
        /// The target type, parameter and culture are ignored, so the result depends only on the
        /// type.
        /// </summary>
        protected override string Convert(AchievementDataType value, Type targetType, object parameter,
            CultureInfo culture)
        {
            switch (value)
            {
                // Range pairs this visibility text with the availability text of the right label
                // converter.
                case AchievementDataType.Range:
                    return UserInterface.Achievements_Visibility;
                case AchievementDataType.Tasks:
                    return UserInterface.Achievements_Finished;
                case AchievementDataType.Trainings:
                    return UserInterface.Achievements_Trainings_Done;
                default:
                    return string.Empty;
            }
        }
    }
}
