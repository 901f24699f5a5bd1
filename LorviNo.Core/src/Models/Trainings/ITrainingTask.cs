/*
 * A read-only view of a training question's id, its answer and whether it is completed.
 */
namespace LorviNo.Core.Models.Trainings
{
  public interface ITrainingTask
  {
    bool IsCompleted { get; }
    string Answer { get; }

    int QuestionId { get; }
  }
}
