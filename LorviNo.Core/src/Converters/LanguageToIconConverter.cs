/*
 * A FlagUrl containing ".png" is used as is; any other value is taken as a bundled image name, so
 * "flag_x" becomes "res:flag_x.png".
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Models.Wallet;
using LorviNo.Networking.Configuration;

namespace LorviNo.Core.Converters
{
    public class LanguageToIconConverter : MvxValueConverter<Language, string>
    {
        protected override string Convert(Language value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.FlagUrl.Contains(".png"))
                return value.FlagUrl;
            
            return $"res:{value.FlagUrl}.png";
        }
    }
}
