/*
 * Shows the sign-in layout for SignInViewModel, presented through MvxFadeInOutFragmentPresentation
 * in the start screen view model's content frame, with no code beyond the layout choice.
 */
using MvvmCross.Presenters.Attributes;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Login
{
    
    [MvxFadeInOutFragmentPresentation(typeof(StartScreenViewModel), Resource.Id.contentFrame, true)]
    public class SignInFragment : BaseMvxFragment<SignInViewModel, string>
    {
        protected override int LayoutId => Resource.Layout.fragment_signin;
    }
}
