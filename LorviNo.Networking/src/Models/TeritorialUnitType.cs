/*
 * Explicit values that are not contiguous: City is 35 and Road is 36. Voivodeship, Commune and
 * Street are aliases for Province, Gmina and Road.
 */
using Refit;

namespace LorviNo.Networking.Models
{
    public enum TeritorialUnitType
    {
        Country = 1,
        Province = 2,
        Gmina = 3,
        City = 35,
        Road = 36,
        County = 4,
        Voivodeship = Province,
        Commune = Gmina,
        Street = Road
    }

}
