/*
 * Adapts a mixed help list for a recycler view. Each item's runtime type picks a view type number,
 * and that number picks which row layout is binding-inflated for the item.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using LorviNo.Core.Models.Help;
using LorviNo.Core.ViewModels.Help;
using LorviNo.Droid.Adapters;

namespace LorviNo.Droid.Fragments.Help
{
    public class HelpMenuAdapter : BaseAdapter
    {
        public HelpMenuAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        /// <summary>
        /// Maps the item to a view type. HelpCategory gives 0, HelpItem gives 1, and anything else
        /// gives 2, including null because an is test fails on null. These numbers must stay in
        /// step with the checks in InflateViewForHolder.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var item = this.GetItem(position);
            if (item is HelpCategory)
            {
                return 0;
            }
            else if (item is HelpItem)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType,
            IMvxAndroidBindingContext bindingContext)
        {
            if (viewType == 0)
                return bindingContext.BindingInflate(Resource.Layout.item_help_category, parent, false);
            if (viewType == 1)
                return bindingContext.BindingInflate(Resource.Layout.item_help, parent, false);
            // Type 2 is the centred text row. Any other number falls through to the base adapter's
            // own inflation.
            if (viewType == 2)
                return bindingContext.BindingInflate(Resource.Layout.item_with_text_view_center, parent, false);
            return base.InflateViewForHolder(parent, viewType, bindingContext);
        }
    }
}
