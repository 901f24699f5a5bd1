/*
 * Presents the available-discounts screen in the main activity's navigation frame. It is added to
 * the back stack and takes a string as its navigation parameter.
 */
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Wallet;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace LorviNo.Droid.Fragments.Wallet
{
    [MvxFragmentPresentation(
          typeof(MainViewModel),
          Resource.Id.fragment_navigation_frame_layout,
          addToBackStack: true)]
    public class PaymentDiscountsFragment : BaseMvxFragment<PaymentDiscountsViewModel, string>
    {
        protected override int LayoutId => Resource.Layout.fragment_available_discounts;
    }
}
