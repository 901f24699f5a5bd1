/*
 * Yields the localized finish caption only for false; true gives an empty string, leaving the
 * label blank.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.UI;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters
{
    public class BoolToFinishTextConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
        	if (value == false)
        		return UserInterface.TaskInfoButton_Finish;
        	return string.Empty;
        }
    }
}
