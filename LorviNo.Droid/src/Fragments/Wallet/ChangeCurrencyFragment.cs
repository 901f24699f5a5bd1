/*
 * Reuses CountryFlagSelectionFragment for ChangeCurrencyViewModel with Currency items, presented
 * under MainViewModel in content_frame_main. It adds no code of its own.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Wallet;
using LorviNo.Droid.Fragments.Base;

namespace LorviNo.Droid.Fragments.Wallet
{
    [MvxFragmentPresentation(
        typeof(MainViewModel),
        Resource.Id.content_frame_main, // Main layout res
        true)]
    public class ChangeCurrencyFragment : CountryFlagSelectionFragment<ChangeCurrencyViewModel,string , Currency>
    {
    }
}
