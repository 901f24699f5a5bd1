/*
 * Dropdown setting specialised to VoivoidshipInfo items that adds nothing of its own.
 */
using Newtonsoft.Json;

namespace LorviNo.Core.Models.Settings
{
    public class VoivoidshipSettingInfo : DropdownSettingInfo<VoivoidshipInfo>
    {
    }
}
