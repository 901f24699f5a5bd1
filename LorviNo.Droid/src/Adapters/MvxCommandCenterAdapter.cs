/*
 * Displays command-center items in a recycler view. Each item gets a view-type code from a private
 * enum, and that code is mapped to a layout only at inflation time. My-tasks items are split into
 * collapsed and expanded layouts, and every other item gets -1. After binding, a my-tasks row's
 * progress bar is set up as an indeterminate bar in black, if the row has one.
 */
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates;
using LorviNo.Core.Models.CommandCenter;
using Android.Widget;
using LorviNo.Droid.Extensions;

namespace LorviNo.Droid.Adapters
{
    public class MvxCommandCenterAdapter : BaseAdapter
    {
        /// <summary>
        /// The numeric values are the view-type codes passed between GetItemViewType and
        /// InflateViewForHolder.
        /// </summary>
        private enum CommandCenterViewType
        {
            Default = 0,
            FilterExpanded,
            MyTaskExpanded,
            AgentWorkerSettings
        }

        private readonly MvxRecyclerView _parentRecycler;

        public MvxCommandCenterAdapter(IMvxAndroidBindingContext bindingContext, MvxRecyclerView parentRecycler) : base(bindingContext)
        {
            _parentRecycler = parentRecycler;
        }

        public override int GetItemViewType(int position)
        {
            var item = GetItem(position);
            switch (item)
            {
                // The guarded case is tested first, so the unguarded case below catches only
                // expanded my-tasks items.
                case CommandCenterMyTasksItem task when task.IsExpanded == false:
                    return (int)CommandCenterViewType.Default;
                case CommandCenterMyTasksItem task:
                    return (int)CommandCenterViewType.MyTaskExpanded;
                default:
                    // Items that are not my-tasks items get -1, which InflateViewForHolder maps to
                    // the default layout.
                    return -1;
            }
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            // -1 casts to an undefined enum value here and lands in the default branch.
            var type = (CommandCenterViewType)viewType;
            int layoutId;
            switch (type)
            {
                case CommandCenterViewType.Default:
                    layoutId = Resource.Layout.item_command_center_extended;
                    break;
                case CommandCenterViewType.FilterExpanded:
                    layoutId = Resource.Layout.item_command_center_filter_extended;
                    break;
                case CommandCenterViewType.MyTaskExpanded:
                    layoutId = Resource.Layout.item_my_tasks_item_extended;
                    break;
                case CommandCenterViewType.AgentWorkerSettings:
                    layoutId = Resource.Layout.item_agent_extended;
                    break;
                default:
                    layoutId = Resource.Layout.item_command_center_extended;
                    break;
            }
            return bindingContext.BindingInflate(layoutId, parent, false);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            var commandCenterItem = GetItem(position);

            if (commandCenterItem is CommandCenterMyTasksItem mtItem)
            {
                var progressBar = holder.ItemView.FindViewById<ProgressBar>(Resource.Id.item_my_tasks_progress);
                // Rows whose layout has no progress bar stop here, and since this is the last step
                // nothing else is skipped.
                if (progressBar == null)
                    return;
                progressBar.SetupIndeterminate(Android.Graphics.Color.Black);
            }
        }
    }
}
