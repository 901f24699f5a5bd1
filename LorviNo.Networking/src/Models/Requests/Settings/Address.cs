/*
 * Two shapes for a postal address, read and written as plain JSON with no name attributes. Address
 * holds the parts of one address, with Voivodeship and Country as integer codes rather than names.
 * RegisteredAddress wraps one Address with two flags saying whether the other addresses match it.
 */
namespace LorviNo.Networking.Models.Requests.Settings
{
    public class Address
    {
        public string Street { get; set; }
        public string HouseNumber { get; set; }
        public string ApartmentNumber { get; set; }
        public string Post { get; set; }
        public string PostalCode { get; set; }
        public string Commune { get; set; }
        public string County { get; set; }
        public string City { get; set; }
        public int Voivodeship { get; set; }
        public int Country { get; set; }
    }

    /// <summary>
    /// The registered address, with whether the current and correspondence addresses are the same.
    /// </summary>
    public class RegisteredAddress
    {
        public Address Address { get; set; }
        public bool CurrentAddressSame { get; set; }
        public bool CorrespondenceAddressSame { get; set; }
    }
}
