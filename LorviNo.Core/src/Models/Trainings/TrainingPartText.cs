/*
 * Training part for reading a text: one second after expanding, it marks itself completed unless
 * input is disabled, and its Answer is "True" or "False" based on that state.
 */
using System.Threading.Tasks;
using LorviNo.Core.Models.Tasks;


namespace LorviNo.Core.Models.Trainings
{
    public class TrainingPartText : TrainingPart
    {
        public TrainingPartText()
        {
            OptionType = OptionType.ReadText;
        }

        public string Answer => IsCompleted.ToString();

        protected override async void OnExpanded()
        {
            base.OnExpanded();

            await Task.Delay(1000);

            IsCompleted = !InputDisabled;
        }
    }
}
