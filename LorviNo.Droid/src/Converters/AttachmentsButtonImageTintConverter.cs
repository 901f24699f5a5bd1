/*
 * Tints the attachments button image white when the bound flag is true and black when it is false.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Converters;

namespace LorviNo.Droid.Converters
{
    public class AttachmentsButtonImageTintConverter : MvxValueConverter<bool, Color>
    {
        protected override Color Convert (bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? Color.White : Color.Black;
        }
    }
    
    
}
