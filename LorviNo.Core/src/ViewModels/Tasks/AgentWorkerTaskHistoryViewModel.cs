/*
 * Loads the agent's recent tasks from ITasksService each time the screen resumes and exposes them
 * as a bindable collection together with a loading flag. ReloadTasks replaces the contents only
 * when the response reports success, so an unsuccessful response leaves the previous list in
 * place, and the flag is cleared in both cases.
 */
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.Services.Tasks;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.ViewModels.Tasks
{
    public class AgentWorkerTaskHistoryViewModel : BaseApplicationMvxViewModel<string>
    {
        #region Members

        private readonly ITasksService _tasksService;
        private bool _dataLoadingInProgress;

        private readonly MvxObservableCollection<RecentTask> _recentTasksCollection;

        public AgentWorkerTaskHistoryViewModel(ITasksService tasksService)
        {
            _tasksService = tasksService;
            _recentTasksCollection = new MvxObservableCollection<RecentTask>();
        }

        #endregion

        #region Bindable Properties

        public MvxObservableCollection<RecentTask> RecentTasksCollection => _recentTasksCollection;

        public bool DataLoadingInProgress
        {
            get => _dataLoadingInProgress;
            set => SetProperty(ref _dataLoadingInProgress, value);
        }

        #endregion

        /// <summary>
        /// Because this is async void, the caller of Resumed cannot await the reload.
        /// </summary>
        public override async void Resumed()
        {
            base.Resumed();
            await ReloadTasks();
        }

        public async Task ReloadTasks()
        {
            DataLoadingInProgress = true;

            var response = await _tasksService.GetRecentTasksAsync();
            if (response.IsSuccess)
            {
                // Clear followed by AddRange keeps the same collection instance, so bindings to
                // RecentTasksCollection keep working.
                _recentTasksCollection.Clear();
                _recentTasksCollection.AddRange(response.Results);
            }

            DataLoadingInProgress = false;
        }
    }
}
