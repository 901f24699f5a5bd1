/*
 * Shows the settings screen layout in the main content frame and adds no behaviour beyond the base
 * fragment.
 */
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Settings
{
    [MvxFadeInOutFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: true)]
    public class SettingsFragment : BaseMvxFragment<SettingsViewModel, string>
    {
        protected override int LayoutId => Resource.Layout.fragment_settings;
    }
}
