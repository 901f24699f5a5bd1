/*
 * Maps each wallet transaction type to a localized label for binding, using UserInterface
 * resources.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Resources;
using LorviNo.Networking.ApiInterfaces;

namespace LorviNo.Core.Converters.Wallet
{
    /// <summary>
    /// Labels wallet transactions. Payouts, prizes and vouchers share the withdrawn label.
    /// </summary>
    public class TransactionTypeToStringConverter : MvxValueConverter<TransactionType, string>
    {
        protected override string Convert(TransactionType value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // Several case labels fall through to one return, so adding a type to that group needs
            // only one more case line.
            switch (value)
            {
                case TransactionType.Reward:
                    return UserInterface.Wallet_Transaction_Reward;
                case TransactionType.Payoff:
                case TransactionType.Prize:
                case TransactionType.Voucher:
                    return UserInterface.Wallet_Transaction_Withdrawn;
                // Any type without a case here, including ones added to TransactionType later,
                // shows an empty label.
                default:
                    return string.Empty;
            }
        }
    }
}
