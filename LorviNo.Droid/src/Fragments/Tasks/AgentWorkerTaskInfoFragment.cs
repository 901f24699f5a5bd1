/*
 * Presents the agent worker's task info in the main content container with a back-stack entry. All
 * behaviour comes from the generic TaskInfoFragment, specialised for AgentWorkerTaskInfoViewModel
 * and TaskModelLight.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Droid.Adapters;
using LorviNo.Droid.Common.Recycler.Decorators;
using Xamarin.Essentials;

namespace LorviNo.Droid.Fragments.Tasks
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.main_content, addToBackStack: true)]
    public class AgentWorkerTaskInfoFragment : TaskInfoFragment<AgentWorkerTaskInfoViewModel, TaskModelLight>
    {
    }
}
