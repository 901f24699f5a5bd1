/*
 * Formats a wallet group date as a month name and year, e.g. a date in March gives "Marzec"
 * followed by the year.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.Wallet
{
    public class WalletDateGroupToDateStringConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            var month = string.Empty;
            // Month names are hard-coded in Polish, so they ignore both the culture argument and
            // the UserInterface resources.
            switch (value.Month)
            {
                case 1:
                    month = "Styczeń";
                    break;
                case 2:
                    month = "Luty";
                    break;
                case 3:
                    month = "Marzec";
                    break;
                case 4:
                    month = "Kwiecień";
                    break;
                case 5:
                    month = "Maj";
                    break;
                case 6:
                    month = "Czerwiec";
                    break;
                case 7:
                    month = "Lipiec";
                    break;
                case 8:
                    month = "Sierpień";
                    break;
                case 9:
                    month = "Wrzesień";
                    break;
                case 10:
                    month = "Październik";
                    break;
                case 11:
                    month = "Listopad";
                    break;
                case 12:
                    month = "Grudzień";
                    break;
            }
            // DateTime.Month is always 1 to 12, so month is never left empty; the year prints as a
            // plain number.
            return string.Format("{0} {1}", month, value.Year);
        }
    }
}
