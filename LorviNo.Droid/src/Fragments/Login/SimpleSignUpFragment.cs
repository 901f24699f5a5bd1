/*
 * Sign-up screen for the simple start flow. It picks the legacy or the regular sign-up layout from
 * the instance configuration, and when IsHero is set it tints the checkbox button white after
 * inflation.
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
using LorviNo.Droid.Fragments.Menu;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Login
{
    
    [MvxFadeInOutFragmentPresentation(typeof(SimpleStartScreenViewModel), Resource.Id.contentFrame, true)]
    public class SimpleSignUpFragment : BaseMvxFragment<SimpleSignUpViewModel, string>
    {
        protected override int LayoutId => GetLayout();

        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            if (InstanceConfig.Current.IsHero)
            {
                var checkbox = inflatedView.FindViewById<CheckBox>(Resource.Id.checkbox);
                // Without this check, a layout lacking the checkbox would pass null to the tint
                // call.
                if (checkbox == null)
                {
                    return;
                }
                CompoundButtonCompat.SetButtonTintList(checkbox, ColorStateList.ValueOf(Color.White));
            }
        }

        /// <summary>
        /// Picks the legacy layout when SimpleStartScreenEnabled is set and the regular one
        /// otherwise; LayoutId calls this on each read, so the choice follows the current
        /// configuration.
        /// </summary>
        private int GetLayout()
        {
            return InstanceConfig.Current.SimpleStartScreenEnabled ? Resource.Layout.fragment_signup_legacy : Resource.Layout.fragment_signup;
        }
    }
}
