/*
 * Turns a bool into one of two Android colours, looked up from colour resources through the
 * activity that MvvmCross reports as the current top one.
 */
using System;
using System.Globalization;
using AndroidX.Core.Content;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;

namespace LorviNo.Droid.Converters
{
    public class ChangePasswordActionTitleColorConverter : MvxValueConverter<bool, Android.Graphics.Color>
    {
        protected override Android.Graphics.Color Convert (bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is resolved on each call, so the colours follow whichever activity is on top at
            // conversion time; that activity must exist, as it is used unchecked.
            IMvxAndroidCurrentTopActivity innerActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();

            // Both colours are read from the current top activity on every conversion.
            Android.Graphics.Color activeColor = new Android.Graphics.Color(ContextCompat.GetColor(innerActivity.Activity, Resource.Color.colorActive));
            Android.Graphics.Color inactiveColor = new Android.Graphics.Color(ContextCompat.GetColor(innerActivity.Activity, Resource.Color.money_wallet_serspents_text_color));

            return value ? activeColor : inactiveColor;
        }
    }
}
