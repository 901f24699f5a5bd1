using System;
using System.Windows.Input;
using MvvmCross.Commands;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;

namespace LorviNo.Core.Models.Trainings
{
    /// <summary>
    /// A bindable training summary for lists: state, rewards, tier and estimated time, plus a
    /// command that publishes a details request carrying its Id.
    /// </summary>
    public class TrainingLight : BindableObject
    {
        
        public int Id { get; set; }
        
        private string _description;
        public string Description
        {
            // While the training is started, the stored description is replaced by the fixed
            // active-button label; the setter still stores the value for when the training is not
            // started.
            get => IsStarted ? UserInterface.TaskModelLight_buttonActive : _description;
            set
            {
                _description = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// IsCompleted and IsStarted are computed on read from TrainingState; only TrainingState
        /// itself raises a property change.
        /// </summary>
        public bool IsCompleted => TrainingState == TaskState.Completed;

        public bool IsStarted => TrainingState == TaskState.Active;

        private TaskState _trainingState;
        
        public TaskState TrainingState
        {
            get => _trainingState;

            set
            {
                if (_trainingState == value)
                {
                    return;
                }
                
                _trainingState = value;
                OnPropertyChanged();
            }
        }
        
        public TimeSpan EstimatedTrainingTime { get; set; }

        /// <summary>
        /// Each read builds a new command; it publishes a TrainingDetailsRequestedMvxMessage
        /// carrying this summary's Id.
        /// </summary>
        public ICommand DescriptionClickedCommand =>
            new MvxCommand(() => ServicesLocation.Messenger.Publish(new TrainingDetailsRequestedMvxMessage(this, Id)));
        
        public int Tier { get; set; }
        public int ExpReward { get; set; }

        /// <summary>
        /// For example, an ExpReward of 50 gives "+50".
        /// </summary>
        public string ExpRewardString => $"+{ExpReward}";
        public decimal CashReward { get; set; }

        /// <summary>
        /// The cash reward is hidden only when it is exactly zero.
        /// </summary>
        public bool CashRewardVisible => CashReward != decimal.Zero;
    }
}
