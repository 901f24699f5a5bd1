/*
 * Turns a wallet transaction type into a loaded Drawable. Incoming transactions get the income
 * circle icon, Out and OutGift share the outcome circle, and any other type gives null. The
 * drawables are loaded through ContextCompat with the activity held by the current-top-activity
 * service.
 */
using System;
using System.Globalization;
using AndroidX.Core.Content;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;
using LorviNo.Core.Models.Wallet;
using LorviNo.Networking.ApiInterfaces;

namespace LorviNo.Droid.Converters.Wallet
{
    public class TransactionTypeToDrawableConverter : MvxValueConverter<TransactionType, Android.Graphics.Drawables.Drawable>
    {
        private readonly IMvxAndroidCurrentTopActivity _contextProvider;
        public TransactionTypeToDrawableConverter()
        {
            // The service is resolved once here, but its activity is read on each conversion, so
            // each icon is loaded from whichever activity is on top at that moment.
            _contextProvider = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
        }
        
        protected override Android.Graphics.Drawables.Drawable Convert(
            TransactionType value, 
            Type targetType,
            object parameter, 
            CultureInfo culture)
        {
            switch (value)
            {
                case TransactionType.In:

                    return ContextCompat.GetDrawable(
                        _contextProvider.Activity, 
                        Resource.Drawable.icon_40px_income_circle);

                case TransactionType.Out:
                case TransactionType.OutGift:
                    
                    return ContextCompat.GetDrawable(
                        _contextProvider.Activity, 
                        Resource.Drawable.icon_40px_outcome_circle);

                default:
                    return null;
            }
        }
    }
}
