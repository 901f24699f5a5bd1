namespace LorviNo.Core.ViewModels.Corona
{
    /// <summary>
    /// The phone number an SMS code was sent to: the country prefix and the national number, both
    /// as digits only.
    /// </summary>
    public class CoronaLoginData
    {
        public CoronaLoginData(string prefix, string phoneNumber)
        {
            Prefix = prefix;
            PhoneNumber = phoneNumber;
        }

        public string Prefix { get; }

        public string PhoneNumber { get; }

        /// <summary>
        /// Prefix followed by the national number, for example "48601100200".
        /// </summary>
        public string FullPhoneNumber => Prefix + PhoneNumber;
    }
}
