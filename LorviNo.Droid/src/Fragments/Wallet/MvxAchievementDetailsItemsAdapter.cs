/*
 * Binds achievement detail rows into a recycler using a single layout and resizes each row from
 * the screen width every time it is bound.
 */
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using LorviNo.Droid.Adapters;
using LorviNo.Droid.Common.Utilities;

namespace LorviNo.Droid.Fragments.Wallet
{
    public class MvxAchievementDetailsItemsAdapter : BaseAdapter
    {
        public MvxAchievementDetailsItemsAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        /// <summary>
        /// The layout resource id doubles as the view type, so InflateViewForHolder can inflate it
        /// directly.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return Resource.Layout.item_achievement_details;
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType,
            IMvxAndroidBindingContext bindingContext)
        {
            return bindingContext.BindingInflate(viewType, parent, false);
        }

        /// <summary>
        /// Runs after the base binding on every bind. Width is the screen width minus 300 px, and
        /// height wraps the content. For example, a 1080 px wide screen gives rows 780 px wide.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            var displayMetrics = ScreenHelper.ScreenMetrics();
            var width = (int)(displayMetrics.WidthPixels - 300d);
            holder.ItemView.LayoutParameters.Width = width;
            holder.ItemView.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
        }
    }
}
