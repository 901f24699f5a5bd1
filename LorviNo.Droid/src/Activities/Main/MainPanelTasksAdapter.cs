/*
 * Circular task list for the main panel, where every row is inflated from one camera-task layout
 * with MvvmCross bindings.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Commands;
using MvvmCross.Core;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace LorviNo.Droid.Activities.Main
{
    public class MainPanelTasksAdapter : CircleScrollAdapter
    {
        public MainPanelTasksAdapter(IMvxAndroidBindingContext bindingContext, MvvmCross.Droid.Support.V7.RecyclerView.MvxRecyclerView recyclerView, LinearSmoothScroller smoothScroller) : base(bindingContext, recyclerView, smoothScroller)
        {
           
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {

            // The view type passed in is the layout resource id from GetItemViewType, so it is
            // inflated straight away.
            return bindingContext.BindingInflate(viewType, parent, false);
        }

        public override int GetItemViewType(int position)
        {
            // Same layout for every position, so recycled holders are interchangeable.
            return Resource.Layout.item_custom_camera_task;
        }
    }
}
