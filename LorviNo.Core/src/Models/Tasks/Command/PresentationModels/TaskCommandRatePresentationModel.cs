/*
 * Presentation model for rating commands, which builds its own options rather than using supplied
 * ones. ButtonType selects the RateType, Initialized creates AvailableCount numbered options and
 * restores the stored rating, and Answer reports the selected option's 1-based rating.
 */
using System;
using System.Linq;
using LorviNo.Core.Data.Models;
using ButtonType = LorviNo.Networking.Models.Responses.Tasks.Command.ButtonType;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.Rating)]
    public class TaskCommandRatePresentationModel : TaskCommanOptionPresentationModel<RateSelectableOption>
    {
        private ButtonType _buttonType;
        private string _answer;
        
        public int AvailableCount { get; set; } = 5;
        
        public RateType RateType { get; set; }
        
        public ButtonType ButtonType
        {
            get => _buttonType;
            set
            {
                _buttonType = value;
                // RateType follows every ButtonType assignment; the backing field is already
                // updated by the time GetRateType throws.
                RateType = GetRateType(value);
            }
        }

        public override string Answer
        {
            get => Response();
            set => base.Answer = _answer = value;
        }

        public override RateSelectableOption SelectedOption { get; set; }
        
        private static RateType GetRateType(ButtonType buttonType)
        {
            switch (buttonType)
            {
                case ButtonType.Star:
                    return Command.RateType.StarV1;
                case ButtonType.Face:
                    return Command.RateType.Face;
                // Only Star and Face are mapped; any other button type throws.
                default:
                    throw new ArgumentOutOfRangeException(nameof(buttonType), buttonType, null);
            }
        }
        
        private string Response()
        {
            var selectedOption = SelectedOption;
            if (selectedOption is null)
            {
                return "";
            }
            
            // Positions are zero-based, so the option at Position 2 answers "3"; with nothing
            // selected the answer is empty.
            return (selectedOption.Position+1).ToString();
        }
        
        public override void Initialized()
        {
            // Any existing options are discarded; each rebuilt option's AssignedCommandId is this
            // model's own CommandId.
            Options.Clear();

            for (var i = 0; i < AvailableCount; i++)
            {
                Options.Add(new RateSelectableOption
                {
                    MobileId = Guid.NewGuid().ToString(),
                    AssignedCommandId = CommandId,
                    RateType = RateType,
                    Position = i,
                    MaxRating = AvailableCount,
                    Text = (i+1).ToString()
                });
            }
            
            // The stored answer is a 1-based rating: with AvailableCount 5, "3" selects
            // Options[2]; values outside 1 to Options.Count or non-numeric text select nothing.
            if (!int.TryParse(_answer, out int selectetOptionPos) || selectetOptionPos < 1 ||
                selectetOptionPos > Options.Count)
                return;
            
            var defaultSelected = Options.ElementAt(selectetOptionPos - 1);

            if (defaultSelected is null)
                return;

            SelectedOption = defaultSelected;
            
        }
    }
}
