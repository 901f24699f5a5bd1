/*
 * Picks row layouts for notification settings: a group header layout for NotificationGroup items
 * and the notification layout for everything else.
 */
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using LorviNo.Core.Models.Settings;
using LorviNo.Core.Resources;
using LorviNo.Droid.Adapters;

namespace LorviNo.Droid.Fragments.Settings
{
	public class NotificationSettingsItemsAdapter : BaseAdapter
	{
		public NotificationSettingsItemsAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
		{
		}

		/// <summary>
		/// The layout resource id doubles as the view type and is inflated as-is by
		/// InflateViewForHolder; null or unknown items get the notification layout.
		/// </summary>
		public override int GetItemViewType(int position)
		{
			var item = GetItem(position);

			if (item is NotificationGroup)
			{
				return Resource.Layout.item_settings_notification_group;
			};
			if (item is Notification)
			{
				return Resource.Layout.item_settings_notification;
			};

			return Resource.Layout.item_settings_notification;
		}

		protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
		{
			return bindingContext.BindingInflate(viewType, parent, false);
		}
	}
}
