/*
 * Request for territorial lookups. Country, province, gmina, city and road are strings, each
 * tagged by TypeOfTeritorial with its own TeritorialUnitType. CitySymbol has no tag, and
 * RequestFor holds a separate unit type value.
 */
using LorviNo.Networking.Models;

namespace LorviNo.Networking.ApiInterfaces
{
    public class TerytRequestModel
    {
        [TypeOfTeritorial(TeritorialUnitType.Country)]
        public string Country { get; set; }

        [TypeOfTeritorial(TeritorialUnitType.Province)]
        public string Province { get; set; }

        [TypeOfTeritorial(TeritorialUnitType.Gmina)]
        public string Gmina { get; set; }
        
        [TypeOfTeritorial(TeritorialUnitType.City)]
        public string City { get; set; }

        public string CitySymbol { get; set; }

        [TypeOfTeritorial(TeritorialUnitType.Road)]
        public string Road { get; set; }

        public TeritorialUnitType RequestFor { get; set; }
    }
}
