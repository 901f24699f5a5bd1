/*
 * Shows the tax settings info screen with a fade in and out in the main agent frame.
 */
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Settings
{
    /// <summary>
    /// Uses the fade variant of the presentation attribute, unlike the plain fragment presentations
    /// nearby.
    /// </summary>
    [MvxFadeInOutFragmentPresentation(typeof(MainViewModel), Resource.Id.agent_frame, true)]
    public class TaxSettingsInfoFragment : BaseSettingsInfoFragment<TaxSettingsInfoViewModel>
    {
        public TaxSettingsInfoFragment ()
            :   base ()
        {

        }
    }
}
