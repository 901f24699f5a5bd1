/*
 * Menu entry fixed to the Info type, optionally carrying an info string that is set only at
 * construction.
 */
namespace LorviNo.Core.Models.Menu
{
    public class InfoMenuItem : MenuItem
    {
        public InfoMenuItem()
        {
            Type = MenuType.Info;
        }
        
        public InfoMenuItem(string info)
        {
            Type = MenuType.Info;
            Info = info;
        }

        public string Info { get; }
    }
}
