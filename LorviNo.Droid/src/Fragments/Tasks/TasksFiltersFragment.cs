using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Droid.Fragments.Tasks
{
    /// <summary>
    /// The task list's order, over the main content; back returns to the list, which reloads in
    /// the chosen order.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.main_content, addToBackStack: true)]
    public class TasksFiltersFragment : BaseMvxFragment<TasksFiltersViewModel, string>
    {
        protected override int LayoutId => Resource.Layout.fragment_tasks_filters;
    }
}
