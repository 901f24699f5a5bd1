/*
 * Asks the commands service for a promo code for a code step and stores it on the step, keeping
 * the step marked as generating while the request runs.
 */
namespace LorviNo.Core.Commands.Tasks
{
	using System.Threading;
	using System.Threading.Tasks;
	using Base;
	using Models.Tasks.Command;
	using MvvmCross;
	using Services.Tasks;

	public class GenerateCodeCommandBuilder : AsyncGuardedCommandBuilder
	{
		private readonly TaskCommandCode _taskCommandCode;
		private readonly ICommandsService _commandService;


		public GenerateCodeCommandBuilder(TaskCommandCode taskCommandCode)
		{
			_taskCommandCode = taskCommandCode;
			// The service comes from the MvvmCross container, so it must be registered before this
			// builder is created.
			_commandService = Mvx.IoCProvider.Resolve<ICommandsService>();
		}

		protected override async Task ExecuteCommandAction()
		{
			if (_taskCommandCode.InputDisabledOrForbidden)
			{
				return;
			}

			_taskCommandCode.IsGenerating = true;

			try
			{
				var response = await _commandService.GetPromoCode(
					_taskCommandCode.TaskId, 
					_taskCommandCode.CommandId, 
					CancellationToken.None);

				// An empty or missing result leaves any code the step already had.
				if (!string.IsNullOrEmpty(response?.Results))
				{
					_taskCommandCode.Code = response.Results;
				}
			}
			finally
			{
				// Reset also when GetPromoCode throws, so the step leaves the generating state.
				_taskCommandCode.IsGenerating = false;
			}
		}
	}
}
