/*
 * Picks a localized button label from the UserInterface resources: false gives the find-and-scan
 * text, and true gives the scanned text.
 */
using System;
using System.Globalization;
using MvvmCross;
using MvvmCross.Converters;
using LorviNo.Core.Resources;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class BoolToEanSecondaryTextConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
            {
                return UserInterface.TaskInfoButton_FindAndScan;
            }
            
            return UserInterface.TaskInfoButton_Scanned;
        }
    }
}
