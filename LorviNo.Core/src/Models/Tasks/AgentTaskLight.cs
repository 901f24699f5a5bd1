using System;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Models.Tasks
{
    /// <summary>
    /// Represents a task selected by the agent
    /// </summary>
    public class AgentTaskLight : TaskModelLight
    {
        /// <summary>
        /// Every light agent task is marked as an agent task at construction.
        /// </summary>
        public AgentTaskLight()
        {
            TaskType = TaskType.AgentTask;
        }

        /// <summary>
        /// Duration of time in the process of docking to reservation time
        /// </summary>
        public TimeSpan? TimeToActiveOrEnd
        {
            get
            {
                // If either operand is null the result is null, so the property yields null.
                var activeEndDate = ReservationDate + TimeLimit;

                // Negative once the deadline has passed.
                return activeEndDate - DateTimeOffset.Now;
            }
        }

        /// <summary>
        /// Percentage of Time to Active
        /// </summary>
        public int TimeToActivePercentage
        {
            get
            {
                const double oneHundredPercent = 100;

                var timeToActive = TimeToActiveOrEnd?.TotalSeconds;
                var totalTime = ActivationTimeSpan.TotalSeconds;

                // The ratio falls as time runs out: with 1800 s left of a 3600 s span the result
                // is 50; past the deadline it is negative. The value is null when no time is left
                // and becomes 0.
                var result = oneHundredPercent * (timeToActive / totalTime);

                return (int)result.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Percentage of Commands Completed
        /// </summary>
        public int CommandsCompletedPercentage => CommandsCountTotal == 0
            ? 0
            : (int)(100 * ((double)CommandsCountFinished / CommandsCountTotal));

        /// <summary>
        /// Percentage of progress with respect to button in the process (proceeds by <see cref="TaskState"/>)
        /// </summary>
        public int ButtonProgressPercentage
        {
            get
            {
                switch (TaskState)
                {
                    case TaskState.Ready:
                        {
                            return TimeToActivePercentage;
                        }

                    case TaskState.Accepted:
                    case TaskState.InProgress:
                        {
                            return CommandsCompletedPercentage;
                        }

                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// A Text to be displayed on the button of the model based on <see cref="TaskState"/>
        /// </summary>
        public override string ButtonTextString
        {
            get
            {
                var state = TaskState;

                switch (state)
                {
                    case TaskState.Accepted:
                    case TaskState.InProgress:
                        // With no commands, the counter line is left off.
                        if (CommandsCountTotal <= 0)
                        {
                            return UserInterface.TaskModelLight_buttonActive;
                        }

                        return $"{UserInterface.TaskModelLight_buttonActive} \n{CommandsCountFinished}/{CommandsCountTotal}";

                    case TaskState.Available:
                        return UserInterface.TaskModelLight_buttonAvailable;

                    case TaskState.Ready:
                        // Hours are taken without days, so 1 day 2 h shows as 02:mm:ss.
                        if (TimeToActiveOrEnd != null
                            && TimeToActiveOrEnd > TimeSpan.Zero)
                        {
                            return $"{UserInterface.TaskModelLight_buttonTaken} \n{TimeToActiveOrEnd.Value.Hours:00}:{TimeToActiveOrEnd.Value.Minutes:00}:{TimeToActiveOrEnd.Value.Seconds:00}";
                        }

                        return UserInterface.TaskModelLight_buttonUnavailable;

                    case TaskState.Training:
                        return UserInterface.TaskModelLight_buttonTraining;

                    default:
                        return UserInterface.TaskModelLight_buttonUnavailable;
                }
            }
        }

        /// <summary>
        /// Indicates whether the cancel call from the specified number of failures
        /// </summary>
        public bool CancelFailed { get; set; }

        /// <summary>
        /// Raise the OnPropertyChanged method for properties affected by the timeLeft
        /// </summary>
        public void RaiseTimeChanged()
        {
            // Meant to be raised on a timer, because both values depend on the current time.
            OnPropertyChanged(nameof(ButtonProgressPercentage));
            OnPropertyChanged(nameof(ButtonTextString));
        }
    }
}
