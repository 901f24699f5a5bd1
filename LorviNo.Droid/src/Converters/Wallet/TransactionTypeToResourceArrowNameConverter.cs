/*
 * Maps a transaction type to a "res:" image name: In gives the income arrow, and every other type,
 * including Out and OutGift, gives the outcome arrow.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Networking.ApiInterfaces;

namespace LorviNo.Droid.Converters.Wallet
{
    public class TransactionTypeToResourceArrowNameConverter : MvxValueConverter<TransactionType, string>
    {
        protected override string Convert(TransactionType value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == TransactionType.In)
            {
                return "res:income_black.png";
            }

            return "res:outcome_black.png";
        }
    }
}
