/*
 * Recomputes whether a checkbox step is complete after one of its options is toggled; the step is
 * complete when at least one option is checked.
 */
namespace LorviNo.Core.Commands.Tasks
{
	using System.Linq;
	using System.Threading.Tasks;
	using Base;
	using Models.Tasks;
	using Models.Tasks.Command;

	public class OptionCheckedCommandBuilder : AsyncGuardedCommandBuilder<SelectableOption>
	{
		private readonly TaskCommandCheckbox _taskCommandCheckbox;

		public OptionCheckedCommandBuilder(TaskCommandCheckbox taskCommandCheckbox)
		{
			_taskCommandCheckbox = taskCommandCheckbox;
		}

		protected override Task ExecuteCommandAction(SelectableOption item)
		{
			_taskCommandCheckbox.IsCompleted =
				_taskCommandCheckbox.Options.Any(x => x.IsChecked);

			return Task.FromResult(this);
		}
	}
}
