/*
 * Two plain data classes with settable properties; Voivodeship carries a CountryId next to its own
 * Id and Name.
 */
using LorviNo.Networking.Models;

namespace LorviNo.Networking.ApiInterfaces
{
    public class Country
    {
        public int Id { get; set; }
        public string CountryCode { get; set; }
        public string FullName { get; set; }
    }

    public class Voivodeship
    {
        public int Id { get; set; }
        public int CountryId { get; set; }
        public string Name { get; set; }
    }
}
