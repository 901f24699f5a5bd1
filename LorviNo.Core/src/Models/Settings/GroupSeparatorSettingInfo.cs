/*
 * String setting that carries only a title plus a subheader flag, with no validation of its own.
 */
namespace LorviNo.Core.Models.Settings
{
    public class GroupSeparatorSettingInfo : SettingInfo<string>
    {
        public GroupSeparatorSettingInfo(string title)
        {
            Title = title;
        }

        public bool IsSubheader { get; set; }
    }
}
