/*
 * Plain holder for optional profile extras: photo, hobby, app culture, currency code and gender.
 * It has no logic.
 */
using LorviNo.Networking.Models.Requests.Settings;

namespace LorviNo.Core.Models.Settings.User
{
    public class AdditionalData
    {
        public object Photo { get; set; }
        public string Hobby { get; set; }
        public string AppCulture { get; set; }
        public string CurrencyCode { get; set; }
        public GenderType GenderType { get; set; }
    }
}
