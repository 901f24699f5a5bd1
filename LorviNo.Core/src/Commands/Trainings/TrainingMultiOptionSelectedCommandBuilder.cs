/*
 * Marks a multi-answer training part complete when at least one of its options is checked, then
 * publishes a part-changed message so listeners see the new state.
 */
namespace LorviNo.Core.Commands.Trainings
{
	using System.Linq;
	using System.Threading.Tasks;
	using Base;
	using Messenging.Messages.Training;
	using Models.Tasks;
	using Models.Trainings;
	using Services;
	using Services.Map;

	public class TrainingMultiOptionSelectedCommandBuilder : AsyncGuardedCommandBuilder<SelectableOption>
	{
		private readonly TrainingPartMultiAnswer _trainingPartMultiAnswer;

		public TrainingMultiOptionSelectedCommandBuilder(TrainingPartMultiAnswer selectableOptionsContainer)
		{
			_trainingPartMultiAnswer = selectableOptionsContainer;
		}

		protected override Task ExecuteCommandAction(SelectableOption item)
		{
			_trainingPartMultiAnswer.IsCompleted =
				_trainingPartMultiAnswer.Options.Any(x => x.IsChecked);

			ServicesLocation.Messenger.Publish(new PartChangedMvxMessage(this));
			return Task.FromResult(this);
		}
	}
}
