/*
 * Formats a chat message time as the upper-cased weekday name, the localized word for "at" and a
 * 24-hour HH:mm time.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Models.Chat;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters
{
    public class ChatMessageToDateTimeStringConverter : MvxValueConverter<ChatMessage, string>
    {
        protected override string Convert(ChatMessage value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding's culture is replaced by the one named in the resources, so the weekday
            // name follows that resource rather than the caller.
            culture = new System.Globalization.CultureInfo(UserInterface.TT_CultureName);
            string day = culture.DateTimeFormat.GetDayName(value.Date.DayOfWeek);
            return day.ToUpper() + " " + UserInterface.Chat_Message_At + " " + value.Date.ToString("HH:mm");
        }
    }
}
