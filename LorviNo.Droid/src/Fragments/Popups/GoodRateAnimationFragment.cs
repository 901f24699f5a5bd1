/*
 * Shows the good-rate animation popup in the main content, added to the back stack; all content
 * comes from its layout, and it takes duration data as parameter.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Popups;

namespace LorviNo.Droid.Fragments.Popups
{
	[MvxFragmentPresentation(
		typeof(MainViewModel),
		Resource.Id.main_content,
		true)]
	public class GoodRateAnimationFragment : BaseMvxFragment<GoodRateAnimationViewModel, DurationPresentationData>, IPersistentFragment
	{
		protected override int LayoutId => Resource.Layout.fragment_popup_goodrate_animation;
	}
}
