/*
 * One row of achievement summary data: its type, two display values and an optional title.
 */
using LorviNo.Core.Models.Base;

namespace LorviNo.Core.Models.Menu
{
    public class AchievementData : BindableObject
    {
        public enum AchievementDataType
        {
            Range,
            Tasks,
            Trainings,
            /// <summary>
            /// These three are aliases that share values with Range, Tasks and Trainings, so each
            /// value has two names.
            /// </summary>
            First = Range,
            Second = Tasks,
            Third = Trainings,
        }

        public AchievementDataType DataType { get; set; }

        public string LeftValue { get; set; }

        public string RightValue { get; set; }

        public string Title { get; set; }
    }
}
