/*
 * A task command that groups training parts in an observable collection and lets outside code set
 * its option type.
 */
using MvvmCross.ViewModels;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Core.Models.Trainings
{
    public class TrainingCommand : TaskCommand
    {
        public TrainingCommand()
        {
            Parts = new MvxObservableCollection<ITrainingPart>();
        }

        public MvxObservableCollection<ITrainingPart> Parts { get; }

        /// <summary>
        /// Gives callers outside the class a way to set OptionType.
        /// </summary>
        public void SetOptionType(OptionType type)
        {
            OptionType = type;
        }
    }
}
