/*
 * Third start-screen guide page; it only supplies its layout to StartScreenGuideFragment.
 */
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Login.StartScreenTabs;

namespace LorviNo.Droid.Fragments.StartPage
{
	public class FragmentNumber3 : StartScreenGuideFragment<Fragment3ViewModel>
	{
		protected override int LayoutId => Resource.Layout.fragment_start_guide_3;
	}
}
