/*
 * Footer part for the training content screen; its command opens the test screen and passes along
 * the content view model's launch origin and selected training.
 */
using System.Windows.Input;
using MvvmCross.Commands;
using LorviNo.Core.ViewModels.Trainings;

namespace LorviNo.Core.Models.Trainings
{
    public class TrainingContentFooter : TrainingPart
    {
        private readonly TrainingContentViewModel _trainingContentViewModel;

        public TrainingContentFooter(TrainingContentViewModel trainingContentViewModel)
        {
            _trainingContentViewModel = trainingContentViewModel;
        }

        
        /// <summary>
        /// A new command is created on each read, and it does nothing while input is disabled. With
        /// no selected training the id passed on is null, which the finish command treats as
        /// nothing to do.
        /// </summary>
        public ICommand ProceedToTestCommand => new MvxCommand(() =>
        {
                if(InputDisabled)
                {
                    return;
                }
                
                _trainingContentViewModel.NavigateTo<TrainingTestViewModel, TrainingData>(new TrainingData(_trainingContentViewModel.LaunchedFromMap, _trainingContentViewModel.SelectedTrainingLight?.Id, _trainingContentViewModel.SelectedTrainingLight)) ;
        });
    }
}
