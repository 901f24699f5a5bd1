/*
 * Turns the bound flag into a title. True gives the withdraw text and false gives the connect
 * text.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.Wallet
{
    public class PayPalConnectionStateTitleToStringConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value)
                return UserInterface.Wallet_PayPal_Withdraw_1;

            return UserInterface.Wallet_PayPal_Connect_1;
        }
    }
}
