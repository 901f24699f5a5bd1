/*
 * Bindable menu entry with a name, icon name and menu type. These are plain properties, so setting
 * them raises no change notification.
 */
using LorviNo.Core.Models.Base;

namespace LorviNo.Core.Models.Menu
{
    public class MenuItem : BindableObject
    {
        public MenuItem(string name, string iconName, MenuType type)
        {
            Name = name;
            IconName = iconName;
            Type = type;
        }

        public MenuItem()
        {
        }

        public string Name { get; set; }
        public string IconName { get; set; }
        public MenuType Type { get; set; }
    }
}
