/*
 * Abstract base for screens that show a training as one flat list of parts. Prepare takes the
 * training id from the parameter. With no id, it shows an error sidebar and closes. Otherwise
 * LoadTasksCollection fetches commands through the subclass's GetTrainingParts, flattens each
 * command's Parts into TrainingPartsCollection and appends the subclass's Footer last. After each
 * load, VerifyTrainingCompleted derives IsCompleted and the completion percentage from the
 * ITrainingTask parts, and any change to IsCompleted sets the footer's InputDisabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Training;
using LorviNo.Core.Models.Trainings;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.ViewModels.Trainings
{
    public abstract class TrainingViewModel : BaseApplicationMvxViewModel<TrainingData>
    {
        private MvxObservableCollection<ITrainingPart> _trainingPartsCollection;
        private bool _dataLoadingInProgress;
        private bool _dataLoadingFailed;
        private bool _isCompleted;
        private TrainingLight _selectedTrainingLight;
        private TrainingData _parameter;
        
        /// <summary>
        /// Copied from the parameter in Prepare, before the id check, so it is set even when
        /// loading is abandoned.
        /// </summary>
        protected internal bool LaunchedFromMap;
        
        protected readonly ITrainingsService TrainingsService;
        
        /// <summary>
        /// The same instance must come back on every read. LoadTasksCollection adds it to the list
        /// and IsCompleted toggles it, and both need to reach the same object.
        /// </summary>
        protected abstract TrainingPart Footer { get; }

        public abstract Task<Response<List<TrainingCommand>>> GetTrainingParts(int trainingId);
        
        public int TrainingCompletedPercentage
        {
            get
            {
                // Only ITrainingTask parts count. Integer division rounds down, so 2 of 3
                // completed gives 200 / 3 = 66. With no task parts, the result is 0.
                var completed = TrainingPartsCollection.OfType<ITrainingTask>().Count(x => x.IsCompleted);
                var total = TrainingPartsCollection.OfType<ITrainingTask>().Count();
                
                return total > 0 ? completed >= 0 ? 100 * completed / total : 0 : 0;
            }
        }
        
        public TrainingLight SelectedTrainingLight
        {
            get => _selectedTrainingLight;
            set => SetProperty(ref _selectedTrainingLight, value);
        }

        public bool DataLoadingInProgress
        {
            get => _dataLoadingInProgress;
            set => SetProperty(ref _dataLoadingInProgress, value);
        }

        public bool DataLoadingFailed
        {
            get => _dataLoadingFailed;
            set => SetProperty(ref _dataLoadingFailed, value);
        }

        protected TrainingViewModel(ITrainingsService trainingsService)
        {
            TrainingsService = trainingsService;
            TrainingCommandsCollection = new List<TrainingCommand>();
            TrainingPartsCollection = new MvxObservableCollection<ITrainingPart>();
            // Registers an observer for part completion, handing it this view model.
            MessageObservers.AddObservers(new TrainingDetailsPartCompletedObserver(this));
        }
        
        /// <summary>
        /// Cleared and refilled in place, never reassigned, so any holder of this reference sees
        /// each reload.
        /// </summary>
        internal List<TrainingCommand> TrainingCommandsCollection { get; }
        
        public MvxObservableCollection<ITrainingPart> TrainingPartsCollection
        {
            get => _trainingPartsCollection;
            set
            {
                _trainingPartsCollection = value;
                RaisePropertyChanged(() => TrainingPartsCollection);
            }
        }
        
        /// <summary>
        /// Reloads with the TrainingId stored by Prepare. A new command is built on each read.
        /// </summary>
        public IMvxCommand RetryCommand => new MvxCommand(() =>
        {
            LoadTasksCollection(TrainingId);
        });

        public override void Prepare(TrainingData parameter)
        {
            _parameter = parameter;
            DataLoadingFailed = false;
            LaunchedFromMap = parameter.LaunchedFromMap;

            // With no id, the error sidebar shows for a Duration of 4000, failure is flagged, the
            // screen closes, and no load starts.
            if (!parameter.TrainingId.HasValue)
            {
                ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new SidebarPresentationData
                {
                    Title = Resources.UserInterface.ErrorOccured,
                    Message =  "Nie można wczytać zawartości",
                    Duration = 4000,
                    SidebarType = SidebarType.Error
                }));
                DataLoadingFailed = true;
                CloseCommand.Execute();
                return;
            }
            
            TrainingId = parameter.TrainingId.Value;
            LoadTasksCollection(TrainingId);
        }

        public int TrainingId { get; private set; }

        /// <summary>
        /// Declared async void, so Prepare and RetryCommand return without waiting, and the lists
        /// fill in after the response arrives.
        /// </summary>
        private async void LoadTasksCollection(int trainingId)
        {
            DataLoadingInProgress = true;
            DataLoadingFailed = false;
            
            var response = await GetTrainingParts(trainingId);
            if (response.IsSuccess)
            {
                // Both lists are cleared only on success, so a failed retry leaves the previously
                // loaded parts in place while DataLoadingFailed is true.
                TrainingCommandsCollection.Clear();
                TrainingCommandsCollection.AddRange(response.Results);

                TrainingPartsCollection.Clear();

                foreach (var trainingPart in TrainingCommandsCollection)
                {
                    TrainingPartsCollection.AddRange(trainingPart.Parts);
                }

                // The footer is always added after every command's parts.
                TrainingPartsCollection.Add(Footer);
            }
            else
            {
                DataLoadingFailed = true;
            }

            DataLoadingInProgress = false;
            // Runs after both success and failure, so IsCompleted and the percentage are refreshed
            // either way.
            VerifyTrainingCompleted();
        }

        public override void Dispose()
        {
            base.Dispose();

            // Disposes every part in the list, which after a successful load includes the footer.
            foreach (var part in TrainingPartsCollection)
            {
                part.Dispose();
            }
        }

        public void VerifyTrainingCompleted()
        {
            // All over an empty sequence is true, so a list without task parts (for example after
            // a failed first load) sets IsCompleted to true.
            IsCompleted = TrainingPartsCollection.OfType<ITrainingTask>().All(x => x.IsCompleted);
            RaisePropertyChanged(() => TrainingCompletedPercentage);
        }
        
        public bool IsCompleted
        {
            get => _isCompleted;
            set
            {
                // The footer changes only on an actual change. Since the field starts false, the
                // footer keeps its initial InputDisabled until IsCompleted first becomes true.
                if (value == _isCompleted)
                {
                    return;
                }
                
                _isCompleted = value;
                Footer.InputDisabled = !IsCompleted;
                RaisePropertyChanged(() => IsCompleted);
            }
        }
    }
}
