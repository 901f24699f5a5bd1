/*
 * A training part that adds the expected time to complete.
 */
using System;

namespace LorviNo.Core.Models.Trainings
{
    public class TrainingPartHeader : TrainingPart
    {
        public TimeSpan ExpectedTime { get; set; }
    }
}
