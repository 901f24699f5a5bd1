using System;
using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Core.Models.Tasks
{
    /// <summary>
    /// Used to temporarily save all the options, when the user is rating the command
    /// </summary>
    public class RateSelectableOption : SelectableOption
    {
        public RateSelectableOption()
        {

        }

        /// <summary>
        /// Order and MappingValue are not copied here, unlike the base copy constructor, and
        /// IsChecked is set through its setter.
        /// </summary>
        public RateSelectableOption(SelectableOption selectableOption)
        {
            AssignedCommandId = selectableOption.AssignedCommandId;
            BackendId = selectableOption.BackendId;
            InputDisabled = selectableOption.InputDisabled;
            IsChecked = selectableOption.IsChecked;
            MobileId = selectableOption.MobileId;
            Text = selectableOption.Text;
        }

        /// <summary>
        /// Type of rate for the persisted options given in <see cref="RateCommandModel.DynamicValueCount"/>
        /// </summary>
        public RateType RateType { get; set; }

        /// <summary>
        /// New options start with RateType, Position, MaxRating and ButtonText at their defaults.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// If rating by stars this is the max number of stars given in <see cref="RateCommandModel.RateableValueCount"/>
        /// </summary>
        public int MaxRating { get; set; }

        /// <summary>
        /// For letting the user select the option for next path for himself, if not given the option will have no CTA then
        /// </summary>
        public string ButtonText { get; set; }
    }
}
