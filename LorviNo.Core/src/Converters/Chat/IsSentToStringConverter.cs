/*
 * A binding converter that turns a chat message's send state into localized status text. Sending,
 * sent and not-sent each have their own string.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Models.Chat;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.Chat
{
    public class IsSentToStringConverter : MvxValueConverter<ChatMessageState, string>
    {
        protected override string Convert(ChatMessageState value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case ChatMessageState.SendingInProgress:
                    return UserInterface.Chat_Message_Sending;
                case ChatMessageState.Sent:
                    return UserInterface.Chat_Message_Sent;
                case ChatMessageState.NotSent:
                    return UserInterface.Chat_Message_NotSent;
                // Any other value, including an undefined enum number, shows the generic error
                // text.
                default:
                    return UserInterface.ErrorOccured;
            }
        }
    }
}
