/*
 * Builds the vacation subtitle by appending the localized application title to the given text and
 * making that title bold and underlined.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using MvvmCross.Converters;
using LorviNo.Core.Resources;

namespace LorviNo.Droid.Converters
{
    public class VacationSubtitleConverter : MvxValueConverter<string, SpannableString>
    {
        protected override SpannableString Convert (string value, Type targetType, object parameter, CultureInfo culture)
        {
            var applicationTitle = UserInterface.ApplicationTitle;
            // A null value concatenates as empty, leaving just a space before the title.
            var fullText = value + " " + applicationTitle;
            var spannableString =  new SpannableString(fullText);
            
            var styleSpan = new StyleSpan(TypefaceStyle.Bold);
            var underlineSpan = new UnderlineSpan();

            // The span starts where the title begins: with a value of 10 characters and a title of
            // 6, fullText has 17 characters, so the span covers 11 to 17.
            var startIndex = spannableString.Length() - applicationTitle.Length;  
            var endIndex = spannableString.Length();
            
                
            // ExclusiveExclusive keeps text that is later inserted at either edge outside the
            // styling.
            spannableString.SetSpan(styleSpan, startIndex, endIndex, SpanTypes.ExclusiveExclusive);
            spannableString.SetSpan(underlineSpan, startIndex, endIndex, SpanTypes.ExclusiveExclusive);
            
            return spannableString;
        }
    }
}
