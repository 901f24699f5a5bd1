/*
 * Immutable dropdown item with an id, a name and a country id, all set once in the constructor.
 */
namespace LorviNo.Core.Models.Settings
{
    public class VoivoidshipInfo : IDropdownItem
    {
        public VoivoidshipInfo(int id, string name, int countryId)
        {
            Id = id;
            Name = name;
            CountryId = countryId;
        }

        public int Id { get; }
        public int CountryId { get; }
        public string Name { get; }
    }
}
