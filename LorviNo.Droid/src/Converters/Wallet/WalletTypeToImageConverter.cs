/*
 * Maps a wallet item type to a "res:" bubble image name, covering the same four types as the
 * drawable-id converter.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Models.Wallet;

namespace LorviNo.Droid.Converters.Wallet
{
    public class WalletTypeToImageConverter : MvxValueConverter<WalletItem.Type, string>
    {
        protected override string Convert(WalletItem.Type value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case WalletItem.Type.AccountPrizes:
                    return "res:wallet_bubble_prizes.png";

                case WalletItem.Type.Withdraw:
                    return "res:wallet_bubble_out.png";

                case WalletItem.Type.Account:
                    return "res:wallet_bubble_account.png";

                case WalletItem.Type.Tax:
                    return "res:wallet_bubble_tax.png";

                default:
                    // Unlisted types reuse the account bubble image, so they look the same as
                    // Account.
                    return "res:wallet_bubble_account.png";
            }
        }
    }
}
