/*
 * Maps a wallet item type to a drawable resource id for its bubble icon. Account, Withdraw,
 * AccountPrizes and Tax each have their own icon.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Models.Wallet;

namespace LorviNo.Droid.Converters.Wallet
{
    public class WalletTypeToDrawableResource : MvxValueConverter<WalletItem.Type, int>
    {
        protected override int Convert(WalletItem.Type value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case WalletItem.Type.Account:
                    return Resource.Drawable.icon_24px_wallet_bubbles_account;

                case WalletItem.Type.Withdraw:
                    return Resource.Drawable.icon_24px_wallet_bubbles_wallet;

                case WalletItem.Type.AccountPrizes:
                    return Resource.Drawable.icon_24px_wallet_bubbles_bounty;

                case WalletItem.Type.Tax:
                    return Resource.Drawable.icon_24px_wallet_bubbles_tax;

                default:
                    // Any other type gets the circled gift icon rather than throwing.
                    return Resource.Drawable.icon_24px_gift_circled;
            }
        }
    }
}
