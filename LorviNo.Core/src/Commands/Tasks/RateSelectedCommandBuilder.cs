/*
 * Records the chosen rating on a TaskCommandRate, updates the checked state of its options
 * according to the rate type, and marks the command completed. Default and Face ratings check only
 * the chosen option. The two star types check every option up to the chosen position.
 */
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using System.Linq;
using System.Threading.Tasks;

namespace LorviNo.Core.Commands.Tasks
{
    public class RateSelectedCommandBuilder : AsyncGuardedCommandBuilder<RateSelectableOption>
    {
        private readonly TaskCommandRate _taskCommandRate;

        public RateSelectedCommandBuilder(TaskCommandRate taskCommandRate)
        {
            _taskCommandRate = taskCommandRate;
        }

        protected override Task ExecuteCommandAction(RateSelectableOption item)
        {
            _taskCommandRate.SelectedRate = item;

            // Any other RateType leaves the options untouched, although SelectedRate and
            // IsCompleted are still set.
            switch (_taskCommandRate.RateType)
            {
                case RateType.Default:
                case RateType.Face:
                    HandleSingleSelection(item);
                    break;

                case RateType.StarV1:
                case RateType.StarV2:
                    HandleSequentialSelection(item);
                    break;
            }
            _taskCommandRate.IsCompleted = true;

            return Task.FromResult(this);
        }

        private void HandleSequentialSelection(RateSelectableOption item)
        {
            // Fills stars up to the choice: with positions 1 to 5 and the item at position 3,
            // options 1, 2 and 3 are checked, and 4 and 5 are unchecked. OfType skips any option
            // that is not a RateSelectableOption.
            foreach (var currentOption in _taskCommandRate.Options.OfType<RateSelectableOption>())
            {
                if (currentOption.Position <= item.Position)
                {
                    currentOption.IsChecked = true;
                }
                else
                {
                    currentOption.IsChecked = false;
                }
            }
        }

        private void HandleSingleSelection(RateSelectableOption item)
        {
            foreach (var currentOption in _taskCommandRate.Options.OfType<RateSelectableOption>())
            {
                if (item == currentOption)
                {
                    currentOption.IsChecked = true;
                }
                else
                {
                    currentOption.IsChecked = false;
                }
            }
        }
    }
}
