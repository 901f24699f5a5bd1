/*
 * Lets the user pick an app language from a country flag list, shown in the main content frame
 * through the generic flag selection base.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Wallet;
using LorviNo.Droid.Fragments.Base;

namespace LorviNo.Droid.Fragments.Settings
{
    /// <summary>
    /// The generic arguments give the view model, a string, and the Language model type to the
    /// base.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, true)]
    public class ChangeLanguageFragment : CountryFlagSelectionFragment<ChangeLanguageViewModel, string, Language>
    {
        public ChangeLanguageFragment ()
            :   base ()
        {
            
        }
    }
}
