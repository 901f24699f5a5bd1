/*
 * Keeps a list of choosable items for a string setting and tracks which one is selected. A choice
 * comes either from ItemSelectedCommand, which also stores the item's Name in Value, or from
 * DropDownCommand, which shows the item names in an action sheet and maps the chosen name back to
 * an item. Both paths end in the SelectedItem setter, which raises property notifications and
 * SelectedItemChanged.
 */
namespace LorviNo.Core.Models.Settings
{
    using System;
    using System.Linq;
    using Acr.UserDialogs;
    using MvvmCross;
    using MvvmCross.Commands;
    using MvvmCross.ViewModels;
    using LorviNo.Core.Resources;
    using Xamarin.Essentials;

    public abstract class DropdownSettingInfo<TItemType> : SettingInfo<string>, IDropdownSettingInfo
        where TItemType : IDropdownItem
    {
        protected DropdownSettingInfo()
        {
            // Derived classes fill this collection; its instance is never replaced.
            Items = new MvxObservableCollection<TItemType>();
        }

        public MvxObservableCollection<TItemType> Items { get; }

        /// <summary>
        /// The selection is stored as the item's Name and as the item itself.
        /// </summary>
        public IMvxCommand ItemSelectedCommand => new MvxCommand<TItemType>(
            ci =>
            {
                Value = ci?.Name;
                SelectedItem = ci;
            });

        /// <summary>
        /// Each read of this property builds a new command object.
        /// </summary>
        public IMvxCommand DropDownCommand => new MvxCommand(ShowSheet);

        private void ShowSheet()
        {
            {
                // A disabled setting opens no sheet.
                if (!Enabled)
                {
                    return;
                }

                var userDialogs = Mvx.IoCProvider.Resolve<IUserDialogs>();

                var values = Items.Select(i => i.Name).ToArray();
                // The sheet is shown on the main thread. Cancel matches no item name, so the
                // selection stays.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var chosen = await userDialogs.ActionSheetAsync(null, UserInterface.Dialog_Cancel, destructive: null,
                        buttons: values);
                    // With duplicate names, the first item carrying the chosen name is selected.
                    var ci = Items.FirstOrDefault(i => i.Name == chosen);


                    if (ci == null)
                    {
                        return;
                    }

                    SelectedItem = ci;
                });
            }
        }

        public event EventHandler<TItemType> SelectedItemChanged;

        public TItemType SelectedItem
        {
            get => _selectedItem;
            // The equality check needs a non-null current item, so setting null while nothing is
            // selected still raises every notification.
            set
            {
                // Reselecting an equal item raises no notifications.
                if (_selectedItem != null && _selectedItem.Equals(value))
                {
                    return;
                }

                _selectedItem = value;
                OnPropertyChanged();
                // ValueIsValid is derived from SelectedItem, so bound views must refresh it too.
                OnPropertyChanged(nameof(ValueIsValid));

                // Handlers may receive null when the selection is cleared.
                SelectedItemChanged?.Invoke(this, _selectedItem);
            }
        }

        private TItemType _selectedItem;

        /// <summary>
        /// Validity depends only on SelectedItem, not on Value.
        /// </summary>
        public override bool ValueIsValid => SelectedItem != null;
    }
}
