/*
 * Generic back handler that acts only when more than two fragments are attached. It pops a sidebar
 * on top and then passes the press to the new top fragment if that fragment handles back presses.
 * In every other case it returns false.
 */
using System.Linq;
using System.Threading.Tasks;
using AndroidX.Fragment.App;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Fragments.Sidebar;

namespace LorviNo.Droid.Activities.Main
{
    public class MainBackStackHandlerCommand : IBackPressedCommand
    {
        private readonly FragmentManager _fragmentManager;

        public MainBackStackHandlerCommand(FragmentManager fragmentManager)
        {
            _fragmentManager = fragmentManager;
        }

        public async Task<bool> OnBackPressed()
        {
            // With map, list and sidebar attached (three fragments), the sidebar is popped and the
            // list is asked. With two or fewer fragments, nothing happens and false is returned.
            if (_fragmentManager.Fragments.Count > 2)
            {
                if (_fragmentManager.Fragments.Last() is SidebarFragment)
                {
                    _fragmentManager.PopBackStackImmediate();
                }


                if (_fragmentManager.Fragments.Last() is IBackPressedCommand lastFragment)
                {
                    return await lastFragment.OnBackPressed();
                }
            }

            return false;
        }
    }
}
