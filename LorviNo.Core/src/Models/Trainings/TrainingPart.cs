/*
 * Base for training parts: a task command with a presentation model and overridable text. The
 * non-generic form uses the base presentation model.
 */
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;

namespace LorviNo.Core.Models.Trainings
{
    public class TrainingPart : TrainingPart<BaseTaskCommandPresentationModel>
    {
        
    }
    
    public class TrainingPart<TModel> : TaskCommand<TModel>, ITrainingPart
        where TModel : BaseTaskCommandPresentationModel, new()
    {
        public virtual string Text { get; set; }
    }
}
