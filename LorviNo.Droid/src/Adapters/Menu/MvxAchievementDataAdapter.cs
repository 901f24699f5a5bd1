/*
 * Lays out achievement statistics rows. Items with First, Second or Third data types get their own
 * place layouts, and every other item uses the default layout. After normal binding, each row's
 * width is set to 90% of the screen width.
 */
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates;
using LorviNo.Core.Models.Menu;
using LorviNo.Droid.Common.Utilities;

namespace LorviNo.Droid.Adapters.Menu
{
    public class MvxAchievementDataAdapter : BaseAdapter
    {
        public MvxAchievementDataAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        /// <summary>
        /// Anything that is not AchievementData, or has a data type outside the first three places,
        /// falls back to the default statistics layout.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var item = GetItem(position);
            if (!(item is AchievementData achievementData))
            {
                return Resource.Layout.item_statistics_default;
            }

            switch (achievementData.DataType)
            {
                case AchievementData.AchievementDataType.First:
                    return Resource.Layout.item_statistics_first_place;
                case AchievementData.AchievementDataType.Second:
                    return Resource.Layout.item_statistics_second_place;
                case AchievementData.AchievementDataType.Third:
                    return Resource.Layout.item_statistics_third_place;
                default:
                    return Resource.Layout.item_statistics_default;
            }
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            // The view type is the layout id itself.
            return bindingContext.BindingInflate(viewType, parent, false);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            var displayMetrics = ScreenHelper.ScreenMetrics();
            // For example, a 1080-pixel-wide screen gives rows (int)(1080 * 0.9) = 972 pixels
            // wide.
            var width = (int)(displayMetrics.WidthPixels * 0.9);
            holder.ItemView.LayoutParameters.Width = width;
        }
    }
}
