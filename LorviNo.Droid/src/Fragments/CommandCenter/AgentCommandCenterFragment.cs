/*
 * Presents the agent command center view model in the main view model's agent frame, reusing the
 * generic command center base.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.CommandCenter;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Droid.Fragments.CommandCenter
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.agent_frame, true)]
    public class AgentCommandCenterFragment : CommandCenterFragment<AgentCommandCenterViewModel>
    {
        
    }
}
