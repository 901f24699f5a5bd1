/*
 * A training part that adds nothing to the base part; only its type sets it apart.
 */
namespace LorviNo.Core.Models.Trainings
{
    public class TrainingPartTitle : TrainingPart
    {
    }
}
