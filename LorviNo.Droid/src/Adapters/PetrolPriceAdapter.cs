/*
 * Two adapters that each render every row with a single layout: PetrolPriceAdapter uses the
 * command enum item layout and MvxRecentTasksAdapter the recent task layout. Because each has one
 * view type, any recycled view can be rebound to any position.
 */
using Android.Views;

using AndroidX.RecyclerView.Widget;

using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace LorviNo.Droid.Adapters
{
    public class PetrolPriceAdapter : BaseAdapter
    {
        public PetrolPriceAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override int GetItemViewType(int position)
        {
            // The view type is the layout id, matching the convention of MvxTaskInfoItemAdapter,
            // but InflateViewForHolder ignores it and always inflates the same layout.
            return Resource.Layout.item_command_enum_item;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return base.OnCreateViewHolder(parent, viewType);
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            return bindingContext.BindingInflate(Resource.Layout.item_command_enum_item, parent, false);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
        }
    }

    public class MvxRecentTasksAdapter : BaseAdapter
    {
        public MvxRecentTasksAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override int GetItemViewType(int position)
        {
            // One constant view type; InflateViewForHolder does not read it.
            return 0;
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            return bindingContext.BindingInflate(Resource.Layout.item_recent_task, parent, false);
        }
    }
}
