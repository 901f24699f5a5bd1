/*
 * Footer part for the training test screen; it gives the finish command the view model, trainings
 * service and test commands through internal fields. The command sets its IsLoading flag around
 * the network work, and that flag drives the button text. TrainingId must be set before finishing,
 * otherwise the command does nothing.
 */
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Commands;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Trainings;
using Acr.UserDialogs;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Commands.Trainings;
using MvvmCross;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Models.Trainings
{
    public class TrainingTestFooter : TrainingPart
    {
        /// <summary>
        /// Internal so that FinishTrainingCommandBuilder can reach these fields.
        /// </summary>
        internal readonly TrainingTestViewModel ViewModel;
        internal readonly ITrainingsService TrainingsService;
        internal readonly IEnumerable<TrainingCommand> TestCommands;
        
        public TrainingTestFooter(TrainingTestViewModel viewModel, ITrainingsService trainingsService, IEnumerable<TrainingCommand> testCommands)
        {
            ViewModel = viewModel;
            TrainingsService = trainingsService;
            TestCommands = testCommands;
        }

        public int? TrainingId { get; set; }

        private bool _isLoading;
        /// <summary>
        /// The setter always raises notifications for both IsLoading and FinishTrainingText, even
        /// when the value is unchanged.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(FinishTrainingText));
            }
        }

        /// <summary>
        /// The button text is empty while loading.
        /// </summary>
        public string FinishTrainingText => IsLoading ? string.Empty : UserInterface.TaskInfoButton_Next;

        /// <summary>
        /// Each read creates a new builder with its own cancellation state, so cancelling with a
        /// second tap works only through the same command instance.
        /// </summary>
        public ICommand FinishTrainingCommand => new FinishTrainingCommandBuilder(this).BuildCommand();
    }
}
