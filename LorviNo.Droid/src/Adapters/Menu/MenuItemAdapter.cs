/*
 * Supplies menu rows to a RecyclerView, with a separate layout for info items. GetItemViewType
 * turns the item's type into a MenuItemType value and InflateViewForHolder maps it back to a
 * layout. Each row gets more elevation the further down it sits, so later rows draw above earlier
 * ones.
 */
using Android.Views;

using MvvmCross.Platforms.Android.Binding.BindingContext;

using LorviNo.Core.Models.Menu;

namespace LorviNo.Droid.Adapters.Menu
{
    public class MenuItemAdapter : BaseAdapter
    {
        private const int BaseElevation = 6;

        /// <summary>
        /// The numeric values are the view-type ints passed between GetItemViewType and
        /// InflateViewForHolder, so they must stay in step with the switch there.
        /// </summary>
        private enum MenuItemType : int
        {
            Achievements = 0,
            Default = 1,
            LorviNoInfo = 2
        }

        public MenuItemAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override int GetItemViewType(int position)
        {
            var model = this.GetItem(position) as MenuItem;
            if (model != null && model is InfoMenuItem)
            {
                return (int)MenuItemType.LorviNoInfo;
            }

            return (int)MenuItemType.Default;
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            var itemToShow = this.GetItem(position);
            if (itemToShow == null)
            {
                return;
            }

            if (itemToShow is InfoMenuItem)
            {
                // An info item sits just under the row above it: at position 3 this gives (2 * 6)
                // - 1 = 11, one below the 12 of the row at position 2.
                holder.ItemView.Elevation = ((position - 1) * BaseElevation) - 1;
            }
            else
            {
                // Other rows rise by 6 per position, so position 3 gets 18.
                holder.ItemView.Elevation = position * BaseElevation;
            }
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            var type = (MenuItemType)viewType;
            int layoutId = 0;
            switch (type)
            {
                case MenuItemType.Achievements:
                    {
                        layoutId = Resource.Layout.item_menu_achievements;
                        break;
                    }
                case MenuItemType.LorviNoInfo:
                    {
                        layoutId = Resource.Layout.item_menu_lorvinoinfo;
                        break;
                    }
                case MenuItemType.Default:
                    {
                        layoutId = Resource.Layout.item_menu;
                        break;
                    }
            }

            return bindingContext.BindingInflate(layoutId, parent, false);
        }
    }
}
