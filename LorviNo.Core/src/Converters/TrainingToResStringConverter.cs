/*
 * Picks the wings image resource for a training from its tier and completion, with separate
 * completed and not-completed images for tiers 1 to 3.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Models.Trainings;

namespace LorviNo.Core.Converters
{
    public class TrainingToResStringConverter : MvxValueConverter<TrainingLight, string>
    {
        protected override string Convert(TrainingLight value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "res:wings_lvl1_0";

            switch (value.Tier) 
            {
                case 1:
                    return value.IsCompleted ? "res:wings_lvl1_100" : "res:wings_lvl1_0";
                case 2:
                    return value.IsCompleted ? "res:wings_lvl2_100" : "res:wings_lvl2_0";
                case 3:
                    return value.IsCompleted ? "res:wings_lvl3_100" : "res:wings_lvl3_0";
                // Tiers outside 1 to 3, like a null training above, fall back to the not-completed
                // tier 1 image.
                default:
                    return "res:wings_lvl1_0";

            }
        }
    }
}
