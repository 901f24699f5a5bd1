/*
 * Shows the sign-up layout in the start screen view model's content frame. After inflation, and
 * only when the instance configuration's IsHero is set, it tints the button of the view with id
 * checkbox white through the compat helper.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using MvvmCross.Presenters.Attributes;
using LorviNo.Core.Configuration;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Login
{
    
    [MvxFadeInOutFragmentPresentation(typeof(StartScreenViewModel), Resource.Id.contentFrame, true)]
    public class SignUpFragment : BaseMvxFragment<SignUpViewModel, string>
    {
        protected override int LayoutId => Resource.Layout.fragment_signup;

        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            if (InstanceConfig.Current.IsHero)
            {
                var checkbox = inflatedView.FindViewById<CheckBox>(Resource.Id.checkbox);
                // The layout may lack this checkbox, and returning here skips the tint instead of
                // passing null to the compat call.
                if (checkbox == null)
                {
                    return;
                }
                CompoundButtonCompat.SetButtonTintList(checkbox, ColorStateList.ValueOf(Color.White));
            }
        }
    }
}
