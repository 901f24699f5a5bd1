/*
 * Makes a training part's options a single choice: the tapped option becomes checked and selected,
 * all the others are cleared, and a part-changed message is published.
 */
namespace LorviNo.Core.Commands.Trainings
{
	using System.Threading.Tasks;
	using Base;
	using Messenging.Messages.Training;
	using Models.Tasks;
	using Models.Trainings;
	using Services;

	public class TrainingSingleOptionSelectedCommandBuilder : AsyncGuardedCommandBuilder<SelectableOption>
	{
		private readonly TrainingPartOptions _selectableOptionsContainer;

		public TrainingSingleOptionSelectedCommandBuilder(TrainingPartOptions selectableOptionsContainer)
		{
			_selectableOptionsContainer = selectableOptionsContainer;
		}

		protected override Task ExecuteCommandAction(SelectableOption item)
		{
			foreach (var option in _selectableOptionsContainer.Options)
			{
				if (item == option)
				{
					option.IsChecked = true;
					_selectableOptionsContainer.SelectedOption = option;
				}
				else
				{
					option.IsChecked = false;
				}
			}

			// Completion is set whether or not a match was found, so an item outside the list
			// clears every option yet still marks the part complete and keeps the previous
			// selected option.
			_selectableOptionsContainer.IsCompleted = true;

			ServicesLocation.Messenger.Publish(new PartChangedMvxMessage(this));
			return Task.FromResult(this);
		}
	}
}
