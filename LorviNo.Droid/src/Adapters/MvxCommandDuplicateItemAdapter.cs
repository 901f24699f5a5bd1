/*
 * Shows duplicate results as a header, a footer and duplicate items, each item in a collapsed or
 * expanded layout picked from its IsExpanded flag. GetItemViewType maps an item to a small enum
 * value, and InflateViewForHolder maps that value back to a layout. OnBindViewHolder gives each
 * expanded row a nested MvxTaskInfoItemAdapter for its inner task info list. Because the view type
 * follows the flag, collapsed and expanded items never share a holder layout.
 */
using System.Windows.Input;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using LorviNo.Core.Models.Duplicate;
using Object = Java.Lang.Object;

namespace LorviNo.Droid.Adapters
{
    public class MvxCommandDuplicateItemAdapter : BaseAdapter
    {
        /// <summary>
        /// The byte base lets InflateViewForHolder cast the int view type back through byte; values
        /// 0 to 3 are used.
        /// </summary>
        private enum DuplicateItemAdapterViewType: byte
        {
            Header,
            DuplicateItem,
            DuplicateItemExpanded,
            Footer
        }
        
        public ICommand StateChangedCommand { get; set; }

        public MvxCommandDuplicateItemAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }
        
        public override int GetItemViewType(int position)
        {
            var content = GetItem(position);

            switch (content)
            {
                case DuplicateHeader _:
                    return (int)DuplicateItemAdapterViewType.Header;
                case DuplicateFooter _:
                    return (int)DuplicateItemAdapterViewType.Footer;
                // This guarded case must come before the plain DuplicateItem case, or expanded
                // items would match the collapsed type first.
                case DuplicateItem duplicateTask when duplicateTask.IsExpanded:
                    return (int) DuplicateItemAdapterViewType.DuplicateItemExpanded;
                case DuplicateItem _:
                    return (int) DuplicateItemAdapterViewType.DuplicateItem;
                default:
                    // Cast through byte in InflateViewForHolder, -1 becomes 255, which matches no
                    // enum member and falls to the item_my_task layout.
                    return -1;
            }
        }
        
        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            var viewTypePoints = (DuplicateItemAdapterViewType)(byte)viewType;

            int viewLayoutId = viewTypePoints switch
            {
                DuplicateItemAdapterViewType.Header => Resource.Layout.duplicate_header,
                DuplicateItemAdapterViewType.DuplicateItem => Resource.Layout.duplicate_item,
                DuplicateItemAdapterViewType.DuplicateItemExpanded => Resource.Layout.duplicate_item_expanded,
                DuplicateItemAdapterViewType.Footer => Resource.Layout.duplicate_footer,
                _ => Resource.Layout.item_my_task
            };

            return bindingContext.BindingInflate(viewLayoutId, parent, false);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            // Headers, footers and any other non-duplicate item give null and keep only the base
            // binding.
            var duplicateTask = GetItem(position) as DuplicateItem;

            if (duplicateTask == null)
            {
                return;
            }

            // Collapsed items have no nested list to set up.
            if (!duplicateTask.IsExpanded)
            {
                return;
            }

            // On each bind of an expanded row, a new nested adapter is created. It takes the
            // ItemsSource the inner recycler holds at that moment and this adapter's
            // BindingContext, then replaces the inner recycler's adapter.
            var TaskInfoRecyclerView = holder.ItemView.FindViewById<MvxRecyclerView>(Resource.Id.TaskInfoRecyclerView);
            var itemAdapter = new MvxTaskInfoItemAdapter(BindingContext){ItemsSource = TaskInfoRecyclerView.ItemsSource};
            TaskInfoRecyclerView.SetAdapter(itemAdapter);
        }
    }
}
