/*
 * Defines the screen for the payment menu view model, shown inside the main view's navigation host
 * with its layout taken from a resource.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using LorviNo.Core.ViewModels.Main;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.Wallet;
using LorviNo.Droid.Fragments.Base;
using MvvmCross.Binding;
using MvvmCross.WeakSubscription;
using FFImageLoading;
using Android.Content.Res;
using MvvmCross.Commands;
using FFImageLoading.Views;
using MvvmCross.Converters;

namespace LorviNo.Droid.Fragments.Wallet
{
    /// <summary>
    /// Places the fragment in the navigation host container of the main view model's activity and
    /// adds it to the back stack.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.nav_host_fragment, true)]
    public class PaymentMenuFragment : BaseMvxFragment<PaymentMenuViewModel, string>
    {
        /// <summary>
        /// Resource layout for this fragment, given to the base fragment class.
        /// </summary>
        protected override int LayoutId => Resource.Layout.fragment_payment_menu;
        
        /// <summary>
        /// Android needs a public parameterless constructor to recreate a fragment after its state
        /// is restored.
        /// </summary>
        public PaymentMenuFragment()
        {
            
        }
    }
}
