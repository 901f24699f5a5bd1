/*
 * Dropdown offering two identity document choices, each a localized display name paired with a
 * fixed key string, with the personal ID card preselected.
 */
namespace LorviNo.Core.Models.Settings
{
    using System.Linq;
    using LorviNo.Core.Resources;

    public class IdInfo : IDropdownItem
    {
        public IdInfo( string name, string key)
        {
            Name = name;
            Key = key;
        }

        public string Name { get; }
        public string Key { get; }
    }

    public class IdSettingInfo : DropdownSettingInfo<IdInfo>
    {
        public IdSettingInfo(string title)
        {
            Title = title;

            Items.Add(new IdInfo(UserInterface.TaxData_Id_PersonalIdCard, "DOWÓD_OSOBISTY"));
            Items.Add(new IdInfo(UserInterface.TaxData_Id_Passport, "PASZPORT"));

            SelectedItem = Items.First();
        }
    }
}
