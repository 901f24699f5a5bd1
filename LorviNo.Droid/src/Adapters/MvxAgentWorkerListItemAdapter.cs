/*
 * Shows agent worker entries as header rows and task rows. The view type is the layout resource id
 * itself, so InflateViewForHolder inflates it directly. After the base binding, task rows get an
 * elevation that grows with their position and a blue indeterminate drawable on their map progress
 * bar. Header rows keep only the base binding.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using LorviNo.Core.Models.Tasks;
using LorviNo.Droid.Extensions;
using Object = Java.Lang.Object;
using TaskModelLight = LorviNo.Core.Models.Tasks.TaskModelLight;

namespace LorviNo.Droid.Adapters
{   
    public class MvxAgentWorkerListItemAdapter : BaseAdapter
    {
        /// <summary>
        /// Elevation at position 0. ExtraElevation is added once per position, so position 4 gets 5
        /// + 4 * 3 = 17.
        /// </summary>
        private const int BaseElevation = 5;
        private const int ExtraElevation = 3;

        public MvxAgentWorkerListItemAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override int GetItemViewType(int position)
        {
            var task = GetItem(position);

            // Headers are matched before task rows, and each case returns a layout resource id
            // that doubles as the view type.
            return task switch
            {
                AgentWorkerListHeader _ => Resource.Layout.agent_work_creation_item_header,
                TaskModelLight _ => Resource.Layout.agent_work_creation_item,
                _ => -1
            };
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            return bindingContext.BindingInflate(viewType, parent, false);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Base binding runs first so the row's data context is set before the styling below.
            base.OnBindViewHolder(holder, position);
            var item = GetItem(position);

            // Header rows keep their layout's own elevation and get no progress bar setup.
            if (item is AgentWorkerListHeader)
            {
                return;
            }
            
            holder.ItemView.Elevation = BaseElevation + (position * ExtraElevation);

            var mapProgress = holder.ItemView.FindViewById<ProgressBar>(Resource.Id.mapProgress);
            // The drawable is set once per holder: a recycled row that already has an
            // indeterminate drawable is skipped, and rows without a mapProgress view are ignored.
            if (mapProgress != null && mapProgress.IndeterminateDrawable == null)
            {
                mapProgress.SetupIndeterminate(new Color(ContextCompat.GetColor(holder.ItemView.Context, Resource.Color.color_blue)));
            }
        }
    }
}
