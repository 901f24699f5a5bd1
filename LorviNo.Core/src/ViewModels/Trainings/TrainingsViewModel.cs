/*
 * Builds the trainings overview shown as one heterogeneous list. Each Resumed reloads all
 * trainings from the service. The list is then rebuilt as a title holding the completed and
 * started counts, followed by up to four header-plus-list sections: cash rewards, started,
 * available and completed. Each section is added only when its filter is non-empty. The section
 * lists are filters over AllTrainingsCollection, so one training can appear in several sections.
 * Two observers are registered at construction, one for training percentage changes and one for
 * training completion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Training;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Trainings;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Base;
using Xamarin.Essentials;

namespace LorviNo.Core.ViewModels.Trainings
{
    public class TrainingsViewModel : BaseApplicationMvxViewModel<string>
    {
        private readonly ITrainingsService _trainingsService;

        public TrainingsViewModel(ITrainingsService trainingsService)
        {
            _trainingsService = trainingsService;

            AllTrainingsCollection = new MvxObservableCollection<TrainingLight>();
            RecyclerObjectsCollection = new MvxObservableCollection<object>();

            MessageObservers.AddObservers(new TrainingsViewTrainingPercentageChangedObserver(this));
            MessageObservers.AddObservers(new TrainingsViewTrainingCompletedObserver(this));
        }

        /// <summary>
        /// Recounted from AllTrainingsCollection on every read.
        /// </summary>
        private int TrainingsCompletedCount => AllTrainingsCollection.Count(t => t.IsCompleted);
        private int TrainingsStartedCount => AllTrainingsCollection.Count(t => t.IsStarted);

        /// <summary>
        /// Each read builds a new collection copied from AllTrainingsCollection.
        /// InitializeRecyclerObjects therefore runs each filter twice, once for Any and once for
        /// the section. The section holds a snapshot that later changes to AllTrainingsCollection
        /// do not update.
        /// </summary>
        private MvxObservableCollection<TrainingLight> CompletedTrainingsCollection =>
            new MvxObservableCollection<TrainingLight>(AllTrainingsCollection.Where(t => t.IsCompleted));

        /// <summary>
        /// Started but not yet completed, so a training leaves this section once it is completed.
        /// </summary>
        private MvxObservableCollection<TrainingLight> StartedTrainingsCollection =>
            new MvxObservableCollection<TrainingLight>(
                AllTrainingsCollection.Where(t => t.IsStarted && !t.IsCompleted));

        /// <summary>
        /// Any non-zero cash reward counts, even a negative one. A reward of exactly zero, or a
        /// completed training, is excluded.
        /// </summary>
        private MvxObservableCollection<TrainingLight> CashTrainingsCollection =>
            new MvxObservableCollection<TrainingLight>(AllTrainingsCollection.Where(t =>
                t.CashReward != decimal.Zero && !t.IsCompleted));

        /// <summary>
        /// Every training not yet completed, so it overlaps with the cash and started sections.
        /// </summary>
        private MvxObservableCollection<TrainingLight> AvailableTrainingsCollection => new MvxObservableCollection<TrainingLight>(AllTrainingsCollection.Where(t => !t.IsCompleted));

        private MvxObservableCollection<TrainingLight> _allTrainingsCollection;

        public MvxObservableCollection<TrainingLight> AllTrainingsCollection
        {
            get => _allTrainingsCollection;
            set
            {
                _allTrainingsCollection = value;
                // Also notifies the two counts, since both are derived from this collection.
                RaisePropertyChanged(() => AllTrainingsCollection);
                RaisePropertyChanged(() => TrainingsCompletedCount);
                RaisePropertyChanged(() => TrainingsStartedCount);
            }
        }

        private MvxObservableCollection<object> _recyclerObjectsCollection;

        public MvxObservableCollection<object> RecyclerObjectsCollection
        {
            get => _recyclerObjectsCollection;
            set
            {
                // Skips the notification when Equals reports that the new collection matches the
                // current one.
                if (Equals(value, _recyclerObjectsCollection))
                {
                    return;
                }
                _recyclerObjectsCollection = value;
                RaisePropertyChanged(() => RecyclerObjectsCollection);
            }
        }
        
        /// <summary>
        /// The trainings are reloaded every time the screen resumes, not only on first display.
        /// </summary>
        public override async void Resumed()
        {
            base.Resumed();
            await ReloadTrainings();
        }
        
        public async Task ReloadTrainings()
        {
            DataLoadingInProgress = true;

            var response = await _trainingsService.GetTrainings();
            // On failure the old trainings stay, and the list below is still rebuilt from them.
            if (response.IsSuccess)
            {
                AllTrainingsCollection.Clear();
                AllTrainingsCollection.AddRange(response.Results);
            }

            // Runs on both success and failure, so the title counts and sections always reflect
            // AllTrainingsCollection as it stands.
            InitializeRecyclerObjects();
        
            DataLoadingInProgress = false;
        }

        private bool _dataLoadingInProgress;

        public bool DataLoadingInProgress
        {
            get => _dataLoadingInProgress;
            set
            {
                if (value == _dataLoadingInProgress)
                {
                    return;
                }

                _dataLoadingInProgress = value;
                RaisePropertyChanged(() => DataLoadingInProgress);
            }
        }

        private void InitializeRecyclerObjects()
        {
            // Cleared and refilled in place, so the setter's equality check and notification are
            // not involved. Bound views follow the collection's own change events.
            RecyclerObjectsCollection.Clear();
            // The title always comes first, even when there are no trainings, so the list is never
            // empty after a rebuild.
            RecyclerObjectsCollection.Add(new TrainingListTitle
            {
                CompletedCount = TrainingsCompletedCount,
                StartedCount = TrainingsStartedCount
            });
            
            // Each section adds a header and then a list object. Sections follow a fixed order:
            // cash, started, available, completed.
            if (CashTrainingsCollection.Any())
            {
                RecyclerObjectsCollection.Add(new TrainingListHeader
                {
                    Title = Resources.UserInterface.Trainings_FastCash,
                    Description = Resources.UserInterface.Trainings_FastCash_Description
                });
                RecyclerObjectsCollection.Add(new TrainingListObject
                {
                    TrainingsCollection = CashTrainingsCollection
                });
            }
            
            if (StartedTrainingsCollection.Any())
            {
                RecyclerObjectsCollection.Add(new TrainingListHeader
                {
                    Title = Resources.UserInterface.Trainings_ContinueTraining,
                    Description = Resources.UserInterface.Trainings_ContinueTraining_Description
                });
                RecyclerObjectsCollection.Add(new TrainingListObject
                {
                    TrainingsCollection = StartedTrainingsCollection
                });
            }

            // Available sections repeat trainings already shown under cash or started, because
            // this filter only excludes completed trainings.
            if (AvailableTrainingsCollection.Any())
            {
                RecyclerObjectsCollection.Add(new TrainingListHeader
                {
                    Title = Resources.UserInterface.Trainings_AllTrainings,
                    Description = Resources.UserInterface.Trainings_AllTrainings_Description
                });
                RecyclerObjectsCollection.Add(new TrainingListObject
                {
                    TrainingsCollection = AvailableTrainingsCollection
                });
            }
        
            // Completed trainings appear only here, because every other section filter excludes
            // them.
            if (CompletedTrainingsCollection.Any())
            {
                RecyclerObjectsCollection.Add(new TrainingListHeader
                {
                    Title = Resources.UserInterface.Trainings_CompletedTrainings,
                    Description = Resources.UserInterface.Trainings_CompletedTrainings_Description
                });
                RecyclerObjectsCollection.Add(new TrainingListObject
                {
                    TrainingsCollection = CompletedTrainingsCollection
                });
            }
        }
    }
}
