/*
 * Shows the agent menu inside the main view's content frame and adds a scroll listener that can
 * switch the menu's avatar visibility.
 */
using Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Menu;

namespace LorviNo.Droid.Fragments.Menu
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: true)]
    public class AgentMenuFragment : MenuFragment<AgentMenuViewModel>
    {
        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);
            // The listener gets this fragment so it can set AvatarVisible on its view model; if
            // the base class left Recycler null, no listener is added.
            Recycler?.AddOnScrollListener(new MenuScrolledListener<AgentMenuViewModel>(this));
        }
    }
}
