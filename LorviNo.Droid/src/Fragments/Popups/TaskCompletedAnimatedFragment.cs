/*
 * Shows the animated task completed popup in the main content frame, driven by its view model with
 * duration data as the parameter type.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Popups;

namespace LorviNo.Droid.Fragments.Popups
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, true)]
    public class TaskCompletedAnimatedFragment : BaseMvxFragment<TaskCompletedAnimatedViewModel, DurationPresentationData>, IPersistentFragment
    {
        /// <summary>
        /// The layout is the only member this class defines itself.
        /// </summary>
        protected override int LayoutId => Resource.Layout.fragment_popup_task_competed_animated;
    }
}
