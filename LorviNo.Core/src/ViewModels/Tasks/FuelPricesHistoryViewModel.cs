/*
 * Fetches fuel price history through the tasks service each time the view model resumes and
 * exposes it for binding as a collection of at most one group. Resumed awaits ReloadTasks.
 * ReloadTasks raises the loading flag, requests the history, replaces the contents of Items with a
 * single "others" group, and lowers the flag again.
 */
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using LorviNo.Core.Models.Tasks.History;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.Services.Tasks;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.ViewModels.Tasks
{
    /// <summary>
    /// Fuel price history, shown as a single group named "others".
    /// </summary>
    public class FuelPricesHistoryViewModel : BaseApplicationMvxViewModel<string>
    {
        #region Members

        private readonly ITasksService _tasksService;
        /// <summary>
        /// Bound loading indicator; SetProperty raises change notification whenever the value
        /// changes.
        /// </summary>
        private bool _dataLoadingInProgress;

        public FuelPricesHistoryViewModel(ITasksService tasksService)
        {
            _tasksService = tasksService;
            Items = new MvxObservableCollection<TaskFuelHistoryGroup>();
        }

        #endregion

        #region Bindable Properties

        public MvxObservableCollection<TaskFuelHistoryGroup> Items { get; }

        public bool DataLoadingInProgress
        {
            get => _dataLoadingInProgress;
            set => SetProperty(ref _dataLoadingInProgress, value);
        }

        #endregion

        /// <summary>
        /// Because this is async void, the caller cannot await the reload, and the base resume
        /// logic finishes before the fetch begins.
        /// </summary>
        public override async void Resumed()
        {
            base.Resumed();
            await ReloadTasks();
        }

        public async Task ReloadTasks()
        {
            DataLoadingInProgress = true;
            var response = await _tasksService.GetFuelPricesHistoryAsync();

            // An empty or failed result leaves the previously shown group in place instead of
            // clearing it.
            if (response.IsSuccess && response.Results.Any())
            {
                var group = new TaskFuelHistoryGroup("others", response.Results);
                // Clearing first guarantees the collection holds exactly one group after each
                // successful reload.
                Items.Clear();
                Items.Add(group);
            }

            DataLoadingInProgress = false;
        }
    }
}
