/*
 * A training part that carries a path to an image.
 */
namespace LorviNo.Core.Models.Trainings
{
    public class TrainingPartPhoto : TrainingPart
    {
        public string ImagePath { get; set; }
    }
}
