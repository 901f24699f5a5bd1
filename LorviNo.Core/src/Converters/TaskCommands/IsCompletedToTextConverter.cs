/*
 * Chooses the photo section heading: true gives the taken-photos text, false the example-photos
 * text.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.TaskCommands
{
    public class IsCompletedToTextConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? UserInterface.CommandPhoto_TakenPhotos : UserInterface.CommandPhoto_ExamplePhotos;
        }
    }
}
