/*
 * Maps a payment type to an image path string with a "res:" prefix. Vouchers, Discounts and Prizes
 * each have their own PNG name, and any other type gives string.Empty.
 */
using System;
using System.Globalization;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;

namespace LorviNo.Droid.Converters.Wallet
{
    public class PaymentTypeToDrawableConverter : MvxValueConverter<PaymentType, string>
    {
        private readonly IMvxAndroidCurrentTopActivity _contextProvider;
        public PaymentTypeToDrawableConverter()
        {
            // Resolved from the MvvmCross IoC container at construction, so the service must be
            // registered before this converter is created.
            _contextProvider = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
        }
        
        protected override string Convert(PaymentType value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == PaymentType.Vouchers)
            {
                return "res:payment_vouchers.png";
            }

            if (value == PaymentType.Discounts)
            {
                return "res:payment_discounts.png";
            }

            if (value == PaymentType.Prizes)
            {
                return "res:payment_prizes.png";
            }

            return string.Empty;
        }
    }
}
