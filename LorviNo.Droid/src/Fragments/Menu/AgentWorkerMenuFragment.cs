/*
 * Shows the agent worker menu in the main content frame, using only the shared menu fragment
 * behaviour.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Droid.Fragments.Menu
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: true)]
    public class AgentWorkerMenuFragment : MenuFragment<AgentWorkerMenuViewModel>
    {
    }
}
