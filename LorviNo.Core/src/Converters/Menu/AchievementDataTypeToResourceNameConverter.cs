/*
 * Maps an achievement data type to the name of its image resource for binding.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using static LorviNo.Core.Models.Menu.AchievementData;

namespace LorviNo.Core.Converters.Menu
{
    public class AchievementDataTypeToResourceNameConverter : MvxValueConverter<AchievementDataType, string>
    {
        protected override string Convert(AchievementDataType value, Type targetType, object parameter,
            CultureInfo culture)
        {
            switch (value)
            {
                case AchievementDataType.Range:
                    return "res:achievements_data_range.png";
                case AchievementDataType.Tasks:
                    return "res:achievements_data_tasks.png";
                case AchievementDataType.Trainings:
                    return "res:achievements_data_trainings.png";
                // Any value not listed yields an empty string, not a resource name. This happens,
                // for example, if a new AchievementDataType member is added without a case here.
                default:
                    return string.Empty;
            }
        }
    }
}
