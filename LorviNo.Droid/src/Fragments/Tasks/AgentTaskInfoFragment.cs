using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Droid.Fragments.Tasks
{
    /// <summary>
    /// The agent's own task details; like the worker variant it only fixes the generic view model
    /// and model types and registers the back-stack presentation.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.main_content, addToBackStack: true)]
    public class AgentTaskInfoFragment : TaskInfoFragment<AgentTaskInfoViewModel, AgentTaskLight>
    {
    }
}
