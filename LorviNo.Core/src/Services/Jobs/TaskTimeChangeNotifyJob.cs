/*
 * Each run refreshes time displays and, for non-workers, moves tasks whose countdown has run out.
 * Accepted tasks become Active, while started tasks are cancelled on the server and put back to
 * Accepted. State changes are published as ChangeTaskStateMvxMessage.
 */
using System.Linq;
using System.Threading.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Services.Jobs
{
    public class TaskTimeChangeNotifyJob : Job
    {
        private readonly MainViewModel _mainViewModel;
        private readonly ITasksService _tasksService;

        public TaskTimeChangeNotifyJob(MainViewModel mainViewModel, ITasksService tasksService)
        {
            _mainViewModel = mainViewModel;
            _tasksService = tasksService;
        }

        protected override async Task OnExecuted()
        {
            _mainViewModel.RaiseTimeChanged();

            // Workers only get the main view model refresh; the per-task transitions below run for
            // other users.
            if (LorviNoSettings.IsWorker)
                return;

            // ToList snapshots the matching tasks, so changing TaskState inside the loop does not
            // disturb enumeration.
            var items = _mainViewModel
                        .Items
                        .OfType<AgentTaskLight>()
                        .Where(t => t.TaskState == TaskState.Accepted)
                        .ToList();

            foreach (var agentTask in items)
            {
                agentTask.RaiseTimeChanged();
                // A null TimeToActiveOrEnd never triggers a change; zero or negative means the
                // countdown has run out.
                if (agentTask.TimeToActiveOrEnd != null &&
                    agentTask.TimeToActiveOrEnd <= System.TimeSpan.Zero &&
                    agentTask.TaskState != TaskState.Active)
                {
                    agentTask.TaskState = TaskState.Active;
                    ServicesLocation.Messenger.Publish(new ChangeTaskStateMvxMessage(this, agentTask.Id, TaskState.Active));
                }
            }

            items = _mainViewModel
                    .Items
                    .OfType<AgentTaskLight>()
                    .Where(t => t.TaskState == TaskState.Started)
                    .ToList();

            foreach (var agentTask in items)
            {
                agentTask.RaiseTimeChanged();

                // A task whose earlier cancel failed is skipped until the flag is cleared.
                if (agentTask.CancelFailed) continue;

                if (agentTask.TimeToActiveOrEnd != null &&
                    agentTask.TimeToActiveOrEnd <= System.TimeSpan.Zero &&
                    agentTask.TaskState != TaskState.Accepted)
                {
                    // Without a started location there is nothing to pass to CancelTask, so the
                    // task stays Started.
                    if (agentTask.StartedLocationId is null) continue;

                    // The state and reservation date change locally before the server call; if the
                    // call fails, the task stays Accepted with CancelFailed set.
                    agentTask.TaskState = TaskState.Accepted;
                    agentTask.ReservationDate = System.DateTime.Now;
                    var cancelResponse = await _tasksService.CancelTask(agentTask.Id, agentTask.StartedLocationId.Value, ServicesLocation.LocationService.MostRecentLocation);

                    if (cancelResponse.IsSuccess)
                    {
                        ServicesLocation.Messenger.Publish(new ChangeTaskStateMvxMessage(this, agentTask.Id, TaskState.Accepted));
                        _mainViewModel.HideBottomPanel?.Invoke(() =>
                        {
                            _mainViewModel.GoogleMapHandler?.HideMarkerInfo();
                        });
                    }
                    else
                    {
                        agentTask.CancelFailed = true;
                    }
                }
            }
        }
    }
}
