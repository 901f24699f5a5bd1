/*
 * Four boolean properties mirror Filters.Order as radio-style flags. Setting one of them true
 * writes the matching TaskOrder and clears the other three. Clearing the last true flag falls back
 * to OrderShortTime. Assigning Filters resynchronizes the flags and IsDirty through their fields
 * and then raises all property changes at once. The OnChanged handler must be attached after each
 * assignment of Filters and detached before the next, and Resumed, Paused and ClearCommand keep
 * that pairing.
 */
using System.Windows.Input;
using MvvmCross.Commands;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.Filters;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Tasks
{
    /// <summary>
    /// Edits the task list filters kept in LorviNoSettings: loads them on resume, writes them back
    /// on pause, and keeps exactly one sort order selected.
    /// </summary>
    public class TasksFiltersViewModel : BaseApplicationMvxViewModel<string>
    {
        private TasksFilters _filters;

        public TasksFilters Filters
        {
            get => _filters;
            private set
            {
                // The fields are set directly so the Order setters do not write back into Filters
                // while it loads. An Order outside the four values leaves every flag false.
                _filters = value;

                _orderNewest = Filters.Order == TaskOrder.Newest;
                _orderShortTime = Filters.Order == TaskOrder.ShortestTime;
                _orderLongTime = Filters.Order == TaskOrder.LongestTime;
                _orderAlphabetical = Filters.Order == TaskOrder.Alphabetical;

                IsDirty = Filters.IsDirty;
                // Freshly loaded filters count as not changed by the user until OnChanged fires.
                UserChanged = false;

                RaiseAllPropertiesChanged();
            }
        }

        #region BindingProperties

        private bool _orderNewest;

        public bool OrderNewest
        {
            get => _orderNewest;
            set
            {
                // SetProperty returns false for an unchanged value, and that ends the recursion.
                // Setting OrderNewest true sets the other three false; each one already false
                // returns at once.
                if (SetProperty(ref _orderNewest, value))
                {
                    if (value)
                    {
                        Filters.Order = TaskOrder.Newest;
                        OrderShortTime = false;
                        OrderLongTime = false;
                        OrderAlphabetical = false;
                    }
                    else
                    {
                        CheckOrder();
                    }
                }
            }
        }

        private bool _orderShortTime;

        public bool OrderShortTime
        {
            get => _orderShortTime;
            set
            {
                if (SetProperty(ref _orderShortTime, value))
                {
                    if (value)
                    {
                        Filters.Order = TaskOrder.ShortestTime;
                        OrderNewest = false;
                        OrderLongTime = false;
                        OrderAlphabetical = false;
                    }
                    else
                    {
                        CheckOrder();
                    }
                }
            }
        }

        private bool _orderLongTime;

        public bool OrderLongTime
        {
            get => _orderLongTime;
            set
            {
                if (SetProperty(ref _orderLongTime, value))
                {
                    if (value)
                    {
                        Filters.Order = TaskOrder.LongestTime;
                        OrderNewest = false;
                        OrderShortTime = false;
                        OrderAlphabetical = false;
                    }
                    else
                    {
                        CheckOrder();
                    }
                }
            }
        }

        private bool _orderAlphabetical;

        public bool OrderAlphabetical
        {
            get => _orderAlphabetical;
            set
            {
                if (SetProperty(ref _orderAlphabetical, value))
                {
                    if (value)
                    {
                        Filters.Order = TaskOrder.Alphabetical;
                        OrderNewest = false;
                        OrderShortTime = false;
                        OrderLongTime = false;
                    }
                    else
                    {
                        CheckOrder();
                    }
                }
            }
        }

        public bool TintIcon => true;

        private bool _isDirty;

        public bool IsDirty
        {
            get => _isDirty;
            set => SetProperty(ref _isDirty, value);
        }

        private bool _userChanged;

        public bool UserChanged
        {
            get => _userChanged;
            set => SetProperty(ref _userChanged, value);
        }

        /// <summary>
        /// Runs after a flag turns off. When another setter is mid-update, one flag is already true
        /// and nothing happens. So the fallback to OrderShortTime, which writes ShortestTime into
        /// Filters, occurs only when the user unchecks the current choice.
        /// </summary>
        private void CheckOrder()
        {
            if (!OrderNewest && !OrderShortTime && !OrderLongTime && !OrderAlphabetical)
            {
                OrderShortTime = true;
            }
        }

        public ICommand ClearCommand => new MvxExceptionGuardedCommand(() =>
        {
            // Assigning null resets the stored filters, and the object read back two lines later
            // replaces the current one.
            LorviNoSettings.Filters = null;
            // The handler moves from the discarded object to the reloaded one, so the old filters
            // no longer update IsDirty.
            Filters.OnChanged -= Filters_OnChanged;

            Filters = LorviNoSettings.Filters;
            Filters.OnChanged += Filters_OnChanged;
            // Forced false after the reload, whatever the reloaded filters report.
            IsDirty = false;
        });
        #endregion

        /// <summary>
        /// Every resume reloads the filters from LorviNoSettings and subscribes. Paused undoes
        /// both, giving one subscription for each resume.
        /// </summary>
        public override void Resumed()
        {
            base.Resumed();
            Filters = LorviNoSettings.Filters;
            Filters.OnChanged += Filters_OnChanged;


        }

        /// <summary>
        /// Raised by Filters on each change; it copies the dirty flag and marks the edit as made by
        /// the user.
        /// </summary>
        private void Filters_OnChanged()
        {
            IsDirty = Filters.IsDirty;
            UserChanged = true;
        }

        public override void Paused()
        {
            Filters.OnChanged -= Filters_OnChanged;
            // Changes are stored only here, when the screen pauses.
            LorviNoSettings.Filters = Filters;
            base.Paused();
        }
    }
}
