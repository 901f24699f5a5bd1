/*
 * Provides a fragment presentation attribute whose transitions all use fade animations. The enter,
 * exit, pop-enter and pop-exit animations are all fixed to fade_in and fade_out in the base
 * constructor call, so callers cannot choose other animations. The other presentation settings
 * pass straight through, and a replace-or-show mode is kept as well.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using System;

namespace LorviNo.Droid.Fragments.Wallet
{
    public class MvxFadeInOutFragmentPresentationAttribute : MvxFragmentPresentationAttribute
    {
        public MvxFadeInOutFragmentPresentationAttribute(Type activityHostViewModelType = null, int fragmentContentId = 0x1020002 /*android.R.id.content*/,
                                    bool addToBackStack = false, int transitionStyle = int.MinValue, Type fragmentHostViewType = null, bool isCacheableFragment = false,
                                    FragmentStateChange stateChange = FragmentStateChange.Replace)
             : base(activityHostViewModelType, fragmentContentId, addToBackStack, enterAnimation: Resource.Animation.fade_in, exitAnimation: Resource.Animation.fade_out, popEnterAnimation: Resource.Animation.fade_in, popExitAnimation: Resource.Animation.fade_out, transitionStyle: transitionStyle, fragmentHostViewType: fragmentHostViewType, isCacheableFragment: isCacheableFragment)
        {
            // Kept only on this attribute as a read-only value, because the base constructor call
            // is not given it.
            StateChange = stateChange;
        }

        /// <summary>
        /// Whether the fragment replaces the container's content or is shown over it.
        /// </summary>
        public FragmentStateChange StateChange { get; }
    }
}
