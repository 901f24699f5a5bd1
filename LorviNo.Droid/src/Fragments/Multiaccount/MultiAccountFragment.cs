/*
 * Presents the multi-account screen inside the main activity's navigation frame. It uses fade
 * transitions, is added to the back stack, and takes a string as its navigation parameter.
 */
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Multiaccount
{
    [MvxFadeInOutFragmentPresentation(
        activityHostViewModelType: typeof(MainViewModel),
        Resource.Id.fragment_navigation_frame_layout,
        addToBackStack: true
        )]
    public class MultiAccountFragment : BaseMvxFragment<MultiAccountViewModel, string>
    {
        protected override int LayoutId => Resource.Layout.fragment_multiaccount;
    }
}
