/*
 * Picks the color of a wallet transaction amount: main green for additions, and a separate
 * spent-money color for subtractions and withdrawals. Both are read from the top activity's
 * resources on each call.
 */
using System;
using System.Globalization;
using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;
using LorviNo.Networking.ApiInterfaces;

namespace LorviNo.Droid.Converters.Wallet
{
    public class TransactionTypeToColorConverter : MvxValueConverter<TransactionType, Color>
    {
        private readonly IMvxAndroidCurrentTopActivity _contextProvider;

        public TransactionTypeToColorConverter ()
        {
            _contextProvider = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
        }

        protected override Color Convert (TransactionType value, Type targetType, object parameter, CultureInfo culture) 
        {
            // Any other TransactionType leaves this at 0, which becomes a fully transparent color.
            var result = 0;

            switch (value)
            {
                case TransactionType.Add:
                    result = ContextCompat.GetColor(_contextProvider.Activity, Resource.Color.mainGreen);
                    break;
                // Subtract falls through to WithdrawFunds, so both share one color.
                case TransactionType.Subtract:
                case TransactionType.WithdrawFunds:
                    result = ContextCompat.GetColor(_contextProvider.Activity, Resource.Color.money_wallet_serspents_text_color);
                    break;
            }
            
            return new Color(result);
        }
    }
}
