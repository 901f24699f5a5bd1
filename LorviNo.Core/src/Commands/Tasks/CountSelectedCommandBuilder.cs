/*
 * Makes the options of a count step behave as a single choice: the picked option is checked and
 * every other one is cleared.
 */
namespace LorviNo.Core.Commands.Tasks
{
	using System.Linq;
	using System.Threading.Tasks;
	using Base;
	using Models.Tasks;
	using Models.Tasks.Command;

	public class CountSelectedCommandBuilder : AsyncGuardedCommandBuilder<SelectableOption>
	{
		private readonly TaskCommandCount _taskCommandCount;

		public CountSelectedCommandBuilder(TaskCommandCount taskCommandCount)
		{
			_taskCommandCount = taskCommandCount;
		}

		protected override Task ExecuteCommandAction(SelectableOption item)
		{
			foreach (var option in _taskCommandCount.Options)
			{
				if (item == option)
				{
					option.IsChecked = true;
				}
				else
				{
					option.IsChecked = false;
				}
			}

			// Stays false when the item is not one of the step's options, since the loop then
			// clears them all.
			_taskCommandCount.IsCompleted = _taskCommandCount.Options.Any(x => x.IsChecked);

			return Task.FromResult(this);
		}
	}
}
