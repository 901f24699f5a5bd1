/*
 * Navigation parameter, fixed at construction, carrying whether the flow started from the map, the
 * training id and the optional selected training summary.
 */
namespace LorviNo.Core.Models.Trainings
{
    public class TrainingData
    {
        public TrainingData(bool launchedFromMap, int? trainingId, TrainingLight selectedTrainingLight = null)
        {
            LaunchedFromMap = launchedFromMap;
            TrainingId = trainingId;
            SelectedTrainingLight = selectedTrainingLight;
        }

        public bool LaunchedFromMap { get; }

        public int? TrainingId { get; }

        public TrainingLight SelectedTrainingLight { get; }
    }
}
