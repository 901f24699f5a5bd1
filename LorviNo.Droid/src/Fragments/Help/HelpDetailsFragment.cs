/*
 * Pairs HelpDetailsViewModel with the fragment_help_details layout and uses the presentation
 * attribute to place the fragment in base_fragment_container under MainViewModel.
 */
using LorviNo.Core.ViewModels.Help;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Help
{
    [MvxFadeInOutFragmentPresentation(typeof(MainViewModel), Resource.Id.base_fragment_container, true)]
    public class HelpDetailsFragment : BaseMvxFragment<HelpDetailsViewModel, HelpId>
    {
        protected override int LayoutId
        {
            get { return Resource.Layout.fragment_help_details; }
        }
    }
}
