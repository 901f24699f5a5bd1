/*
 * A bindable wrapper holding a settable collection of training summaries.
 */
using MvvmCross.ViewModels;

namespace LorviNo.Core.Models.Trainings
{
    public class TrainingListObject : Base.BindableObject
    {
        public MvxObservableCollection<TrainingLight> TrainingsCollection { get; set; }
    }
}
