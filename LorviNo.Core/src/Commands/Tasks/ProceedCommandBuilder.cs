/*
 * Moves on from a task step by publishing a next-command message, but only when the step reports
 * that it can collapse; otherwise the command does nothing.
 */
namespace LorviNo.Core.Commands.Tasks
{
	using System.Threading.Tasks;
	using Base;
	using Messenging.Messages.Tasks;
	using Models.Tasks.Command;
	using Services;

	public class ProceedCommandBuilder : AsyncGuardedCommandBuilder
	{
		private readonly TaskCommand _taskCommand;

		public ProceedCommandBuilder(
			TaskCommand taskCommand)
		{
			_taskCommand = taskCommand;
		}

		protected override Task ExecuteCommandAction()
		{
			if (!_taskCommand.CanCollapse())
			{
				return Task.FromResult(this);
			}

			ServicesLocation.Messenger.Publish(new NextCommandMvxMessage(this, _taskCommand));

			return Task.FromResult(this);
		}
	}
}
