/*
 * Shows the contact settings info screen in the navigation content with a fade and a back-stack
 * entry; everything else comes from BaseSettingsInfoFragment.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Settings
{
	[MvxFadeInOutFragmentPresentation(
				typeof(MainViewModel),
				Resource.Id.navigation_content, stateChange: FragmentStateChange.Show,
				addToBackStack: true)]
	public class ContactSettingsInfoFragment : BaseSettingsInfoFragment<ContactSettingsInfoViewModel>
	{
	}
}
