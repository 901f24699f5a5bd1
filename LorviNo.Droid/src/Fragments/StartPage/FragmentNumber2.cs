/*
 * Second start-screen guide page; it only supplies its layout to StartScreenGuideFragment.
 */
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Login.StartScreenTabs;

namespace LorviNo.Droid.Fragments.StartPage
{
	public class FragmentNumber2 : StartScreenGuideFragment<Fragment2ViewModel>
	{
		protected override int LayoutId => Resource.Layout.fragment_start_guide_2;
	}
}
