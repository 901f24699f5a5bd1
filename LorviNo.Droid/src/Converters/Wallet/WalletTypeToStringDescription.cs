/*
 * Maps a wallet item type to its localized bubble caption from the UserInterface resources:
 * account balance, withdrawn, rewards sum or taxes.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Resources;

namespace LorviNo.Droid.Converters.Wallet
{
    public class WalletTypeToStringDescription : MvxValueConverter<WalletItem.Type, string>
    {
        protected override string Convert(WalletItem.Type value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case WalletItem.Type.Account:
                    return UserInterface.Wallet_Bubble_AccountBalance;

                case WalletItem.Type.Withdraw:
                    return UserInterface.Wallet_Bubble_Withdrawn;

                case WalletItem.Type.AccountPrizes:
                    return UserInterface.Wallet_Bubble_RewardsSum;

                case WalletItem.Type.Tax:
                    return UserInterface.Wallet_Bubble_Taxes;

                default:
                    // Any other type gets an empty caption instead of throwing.
                    return "";
            }
        }
    }
}
