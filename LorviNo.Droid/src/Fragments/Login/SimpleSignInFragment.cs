/*
 * Shows the same sign-in layout as SignInFragment, but bound to SimpleSignInViewModel and hosted
 * in the simple start screen view model's content frame.
 */
using MvvmCross.Presenters.Attributes;
using LorviNo.Core.Configuration;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Fragments.Menu;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Login
{
    
    [MvxFadeInOutFragmentPresentation(typeof(SimpleStartScreenViewModel), Resource.Id.contentFrame, true)]
    public class SimpleSignInFragment : BaseMvxFragment<SimpleSignInViewModel, string>
    {
        protected override int LayoutId => Resource.Layout.fragment_signin;
    }
}
