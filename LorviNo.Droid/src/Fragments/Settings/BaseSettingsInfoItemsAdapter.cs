/*
 * Chooses a row layout for each settings item by its runtime type and inflates rows with binding
 * support.
 */
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using LorviNo.Core.Models.Settings;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Droid.Adapters;

namespace LorviNo.Droid.Fragments.Settings
{
	public class BaseSettingsInfoItemsAdapter :BaseAdapter
	{
		public BaseSettingsInfoItemsAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
		{
		}

		/// <summary>
		/// The returned view type is itself a layout resource id, which InflateViewForHolder
		/// inflates directly. Checks run in order and the first match wins, so an item matching two
		/// checks gets the earlier layout; any unmatched type, null included, falls back to the
		/// text layout.
		/// </summary>
		public override int GetItemViewType(int position)
		{
			var item = GetItem(position);

			if (item is GroupSeparatorSettingInfo)
			{
				return Resource.Layout.item_settings_info_separator;
			};
			if (item is TextSettingInfo || item is PeselNumberSettingInfo)
			{
				return Resource.Layout.item_settings_info_text;
			};
			if (item is IDropdownSettingInfo)
			{
				return Resource.Layout.item_settings_info_spinner;
			};
			if (item is RadioSettingInfo)
			{
				return Resource.Layout.item_settings_info_radio;
			};
			if (item is BoolSettingInfo)
			{
				return Resource.Layout.item_settings_info_check;
			};
			if (item is LinkSettingInfo)
			{
				return Resource.Layout.item_settings_info_link;
			};
			if (item is AddressPresentationModel || item is TaxSettingAutocomplete)
			{
				return Resource.Layout.item_settings_info_locations_autocomplete;
			};

			return Resource.Layout.item_settings_info_text;
		}

		protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
		{
			// Passing false leaves attaching the row to the recycler.
			return bindingContext.BindingInflate(viewType, parent, false);
		}
	}
}
