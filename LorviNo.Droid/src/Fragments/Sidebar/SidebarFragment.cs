/*
 * Shows a sidebar in the rightSidebar container without adding a back-stack entry. The layout is
 * chosen from the view model's SidebarType, and for list-style sidebars also from its Wider flag.
 * After the base class inflates the layout, any Lottie animation view found in it is reset to its
 * first frame and started after a short delay.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Sidebar;
using LorviNo.Core.Extensions;
using LorviNo.Core.Helpers;
using Xamarin.Essentials;
using LorviNo.Droid.Converters.Common;
using Com.Airbnb.Lottie;
using System.Threading.Tasks;

namespace LorviNo.Droid.Fragments.Sidebar
{
    [MvxFragmentPresentation(null, Resource.Id.rightSidebar, addToBackStack: false)]
    public class SidebarFragment : BaseMvxFragment<SidebarViewModel, SidebarPresentationData>
    {
        /// <summary>
        /// Milliseconds to wait before starting the animation, so with 600 playback begins 0.6 s
        /// after inflation.
        /// </summary>
        private const int AnimationDelay = 600;
        
        protected override int LayoutId
        {
            get
            {
                switch (ViewModel.SidebarType)
                {
                    case SidebarType.Notifications:
                        return Resource.Layout.notification_sidebar;

                    case SidebarType.Driver:
                        return Resource.Layout.driver_sidebar;

                    case SidebarType.Cars:
                    case SidebarType.Drivers:
                    case SidebarType.RecentAddresses:
                    case SidebarType.InfoSupport:
                    case SidebarType.Settings:
                        // Five list-style types share one pair of layouts: Wider true selects the
                        // wider variant, and false selects the standard list layout.
                        return ViewModel.Wider
                            ? Resource.Layout.list_sidebar_wider
                            : Resource.Layout.list_sidebar;

                    // Any SidebarType not listed above falls back to the notification layout.
                    default:
                        return Resource.Layout.notification_sidebar;
                }
            }
        }

        protected override async void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);
            
            var animationView = inflatedView.FindViewById<LottieAnimationView>(Resource.Id.animation_view);

            // Layouts without an animation_view skip the animation step entirely.
            if (animationView is null)
            {
                return;
            }

            // Resetting progress to zero makes the delayed playback start from the first frame.
            animationView.Progress = 0f;
            
            await Task.Delay(AnimationDelay);
            
            animationView.PlayAnimation();
        }
    }
}
