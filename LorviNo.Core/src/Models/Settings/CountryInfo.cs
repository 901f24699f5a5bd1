/*
 * Dropdown entry for a country with id, code, name and flag URL, shown by its name; the setting
 * type adds nothing to the generic dropdown.
 */
namespace LorviNo.Core.Models.Settings
{
    public class CountryInfo : IDropdownItem
    {
        public int Id { get; set; }
        public string CountryCode { get; set; }
        public string Name { get; set; }
        public string FlagUrl { get; set; }

        public override string ToString() => Name;
    }

    public class CountrySettingInfo : DropdownSettingInfo<CountryInfo>
    {
    }
}
