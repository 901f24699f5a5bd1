namespace LorviNo.Core.Models.Settings
{
    /// <summary>
    /// A setting chosen from a list; the settings list shows it as a spinner.
    /// </summary>
    public interface IDropdownSettingInfo
    {
    }
}
