/*
 * Declares the fragment for the corona more-options screen. It is presented in the main activity's
 * contentFrame container, slides in and out from the right, is added to the back stack, and
 * receives CoronaMoreOptionsNavigationParams.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.Corona;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Droid.Fragments
{
    [MvxFragmentPresentation(
        typeof(MainViewModel),
        Resource.Id.contentFrame,
        addToBackStack: true,
        enterAnimation: Resource.Animation.right_slide_in,
        exitAnimation: Resource.Animation.right_slide_out)]
    public class CoronaMoreOptionFragment : BaseMvxFragment<CoronaMoreOptionsViewModel, CoronaMoreOptionsNavigationParams>
    {
        protected override int LayoutId => Resource.Layout.fragment_corona_more_options;

    }
}
