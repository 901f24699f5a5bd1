/*
 * Two plain bindable holders: a list header with a title and description, and counts of completed
 * and started trainings.
 */
namespace LorviNo.Core.Models.Trainings
{
    public class TrainingListHeader : Base.BindableObject
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }

    public class TrainingListTitle : Base.BindableObject
    {
        public int CompletedCount { get; set; }
        public int StartedCount { get; set; }
    }
}
