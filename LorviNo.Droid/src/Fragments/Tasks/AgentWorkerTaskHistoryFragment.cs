/*
 * Shows the recently handled tasks over the main content. Once the layout is inflated, the
 * recycler gets a recent tasks adapter that is built on this fragment's binding context.
 */
using Android.Views;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Droid.Adapters;

namespace LorviNo.Droid.Fragments.Tasks
{
    /// <summary>
    /// The recently handled tasks, over the main content, each row from the recent tasks adapter.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.main_content, addToBackStack: true)]
    public class AgentWorkerTaskHistoryFragment : BaseMvxFragment<AgentWorkerTaskHistoryViewModel, string>
    {
        [InjectView(Resource.Id.recycler_view)]
        private MvxRecyclerView _recyclerView;

        protected override int LayoutId => Resource.Layout.fragment_agent_worker_task_history;

        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);
            // The binding context is cast to the Android binding context that the adapter's
            // constructor takes, so each row binds through this fragment's context. Any other kind
            // of context would throw an invalid cast here.
            _recyclerView.Adapter = new MvxRecentTasksAdapter((IMvxAndroidBindingContext) BindingContext);
        }
    }
}
