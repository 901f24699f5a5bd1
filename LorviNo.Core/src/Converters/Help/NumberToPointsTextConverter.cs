using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.Help
{
    /// <summary>
    /// Builds a points text whose ending is chosen from the magnitude, while the sign is kept in
    /// the number and a space is placed before the ending.
    /// </summary>
    public class NumberToPointsTextConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            // Example: -3 gives absValue 3, so the output is "-3 " plus the 2–4 ending. Math.Abs
            // throws OverflowException for int.MinValue.
            var absValue = Math.Abs(value);
            if (absValue == 1)
            {
                return $"{value} {UserInterface.TaskTaskSidebar_PointsLost_single}";
            }
            else if (absValue == 2 || absValue == 3 || absValue == 4)
                return $"{value} {UserInterface.TaskTaskSidebar_PointsLost_234_endings}";
            else
                return $"{value} {UserInterface.TaskTaskSidebar_PointsLost_all_endings}";
        }
    }
}
