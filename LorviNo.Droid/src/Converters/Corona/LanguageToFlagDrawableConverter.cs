/*
 * Picks a flag drawable for a Language by testing its LanguageCode for known substrings, and loads
 * the image through whichever activity is on top. The activity provider is resolved once from the
 * MvvmCross IoC container when the converter is built, so that registration must exist first. Each
 * conversion then reads the provider's current activity.
 */
using System;
using System.Globalization;
using Android.Content;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;
using LorviNo.Core.Models.Wallet;

namespace LorviNo.Droid.Converters.Corona
{
    public class LanguageToFlagDrawableConverter : MvxValueConverter<Language, Drawable>
    {
        private readonly IMvxAndroidCurrentTopActivity _contextProvider;

        public LanguageToFlagDrawableConverter()
        {
            _contextProvider = MvvmCross.Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
        }

        protected override Drawable Convert(Language value, Type targetType, object parameter, CultureInfo culture)
        {
            // The checks run in order and the first matching substring wins, so a code such as
            // "pl-PL" selects flag_pl. LanguageCode must not be null.
            if(value.LanguageCode.Contains("pl"))
            {
                return ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.flag_pl);
            }
            if(value.LanguageCode.Contains("en"))
            {
                return ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.flag_en);
            }
            if(value.LanguageCode.Contains("uk"))
            {
                return ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.flag_ua);
            }
            if(value.LanguageCode.Contains("ru"))
            {
                return ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.flag_ru);
            }
            if(value.LanguageCode.Contains("vi"))
            {
                return ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.flag_vi);
            }
            // A code that matches none of the substrings falls back to the same drawable as "pl".
            return ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.flag_pl);
        }
    }
}
