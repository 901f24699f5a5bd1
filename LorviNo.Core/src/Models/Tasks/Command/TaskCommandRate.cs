/*
 * Rating question whose options are checked according to RateType: Default and Face check a single
 * option, while StarV1 and StarV2 check every option up to the chosen position. The non-generic
 * class binds the generic one to TaskCommandRatePresentationModel and adds the API response.
 * InitBase replays the saved selection through RateSelectedCommand when the task is already
 * uploaded.
 */
using MvvmCross.Commands;
using System.Windows.Input;
using Newtonsoft.Json;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Tasks.Command
{
	public enum RateType
	{
		Default = 0,
		Face = 1,
		StarV1 = 2,
		StarV2 = 3,
		NetPromoter = 4,
		/// <summary>
		/// These aliases share values with the members above, so for example Customer matches the
		/// StarV1 case in the selection switch.
		/// </summary>
		None = Default,
		Satisfation = Face,
		Customer = StarV1,
	}

	[BackendCommand(CommandType.RateCommand)]
	public class TaskCommandRate : TaskCommandRate<TaskCommandRatePresentationModel>, IResponseToApi
	{
		public string Response()
		{
			return Model.Answer;
		}
	}

	public class TaskCommandRate<TModel> : TaskCommandOptions<TModel, RateSelectableOption> where TModel : TaskCommandRatePresentationModel, new()
	{
		public TaskCommandRate()
		{
			OptionType = OptionType.Rate;
		}
		
		public virtual bool TextVisibility => RateType == RateType.Face;

		/// <summary>
		/// True only while OptionType is Nps; the constructor sets it to Rate.
		/// </summary>
		public bool IsNps => OptionType == OptionType.Nps;

		public int AvailableCount
		{
			get => Model.AvailableCount;
			set => Model.AvailableCount = value;
		}

		public RateType RateType
		{
			get => Model.RateType;
			set => Model.RateType = value;
		}
		
		private RateSelectableOption _selectedRate;

		public RateSelectableOption SelectedRate { 
			get => Model.SelectedOption;
			set {
				if (Equals(value, _selectedRate)) return;
				
				Model.SelectedOption = value;
				OnPropertyChanged("SelectedRate");
			} 
		}

		public override void InitBase(TModel model)
		{
			base.InitBase(model);

			if (Model.SelectedOption == null) return;

			// Replaying the command restores the checked states for the saved option; it does
			// nothing while input is disabled or forbidden.
			if(IsUploaded)
				RateSelectedCommand.Execute(Model.SelectedOption);
		}
		
		[JsonIgnore]
		public ICommand RateSelectedCommand => new MvxExceptionGuardedCommand<RateSelectableOption>(item =>
		                                        {
			                                        if(InputDisabledOrForbidden)
				                                        return;
			                                        
			                                        SelectedRate = item;

			                                        // NetPromoter and any other value match no case, so
			                                        // the options keep their checked state, but the task
			                                        // still completes.
			                                        switch (RateType)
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

			                                        IsCompleted = true;
		                                        });
		
		private void HandleSequentialSelection(RateSelectableOption item)
		{
			// Example with positions 1 to 5 and the item at 3: options 1, 2 and 3 are checked, and
			// 4 and 5 are cleared.
			foreach (var option in Options)
			{
				if (option.Position <= item.Position)
				{
					option.IsChecked = true;
				}
				else
				{
					option.IsChecked = false;
				}
			}
		}

		private void HandleSingleSelection(RateSelectableOption item)
		{
			// Options are compared by reference, so only the chosen instance stays checked.
			foreach (var option in Options)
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
		}
	}
}
