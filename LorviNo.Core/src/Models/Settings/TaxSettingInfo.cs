/*
 * Dropdown filled with the shared TaxService outposts that preselects the first, so the list must
 * be non-empty.
 */
namespace LorviNo.Core.Models.Settings
{
    using System.Linq;

    public class TaxSettingInfo : DropdownSettingInfo<OutpostInfo>
    {
        public TaxSettingInfo(string title)
        {
            Title = title;

            Items.AddRange(TaxService.Outposts.Value);

            SelectedItem = Items.First();
        }
    }
}
