/*
 * Checks LorviNo.Core's task rules in-process, against the container that CoreApp builds, and
 * against the back-end fixture for server calls. Some tests are pure: Listed builds a two-location
 * list response and maps it, so state and section rules need no server. Others log in and fetch
 * tasks near Warsaw. OpenTask then prepares and resumes the task screen and returns its header,
 * whose start command is exercised. Published collectors subscribe before an action so they catch
 * its messages, and Eventually or TapUntil wait for them, because the commands finish
 * asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Filters;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.Tasks;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Jobs;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Sidebar;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Networking.Models.Responses.Tasks;
using Xunit;
using static LorviNo.Tests.TestSupport;

namespace LorviNo.Tests
{
    /// <summary>
    /// A task's state and section as the list shows them, the task list's filters, and the task
    /// screen's start button against the back-end stand-in.
    /// </summary>
    public class TaskRulesTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// The coordinates are those of the location watcher in CoreApp; they are passed as the
        /// phone's position to list and reservation calls.
        /// </summary>
        private static readonly Geolocation Warsaw = new Geolocation(52.2297, 21.0122);

        public TaskRulesTests(BackendServer server)
        {
            // xUnit builds a new instance for each test. Each test therefore gets a new container
            // and a new Mvx.IoCProvider before it runs.
            CoreApp.Start();
        }

        [Theory]
        [InlineData(TaskState.InProgress, TaskState.Accepted, TaskState.InProgress)]
        [InlineData(TaskState.ApprovalReturned, TaskState.Accepted, TaskState.ApprovalReturned)]
        [InlineData(TaskState.ReservationAvailable, TaskState.Accepted, TaskState.Accepted)]
        [InlineData(TaskState.NowPossible, TaskState.Occupied, TaskState.NowPossible)]
        public void TaskStateIsTheSelectedLocationsUnlessAnotherLocationIsAccepted(TaskState selected, TaskState other, TaskState shown)
        {
            // The traced cases: a ReservationAvailable selection shows Accepted when the other
            // location is Accepted. InProgress and ApprovalReturned keep their own state against
            // an Accepted other. NowPossible is not changed by an Occupied other.
            var task = Listed(selected, other);

            Assert.Equal(shown, task.TaskState);
        }

        [Fact]
        public void APendingTrainingHoldsTheTaskWaitingWhateverStateIsAsked()
        {
            var task = Listed(TaskState.ReservationAvailable, TaskState.ReservationAvailable);

            // A pending training overrides the shown state and names the training. The selected
            // location keeps its own state underneath.
            task.RequiredTrainings = new List<int?> { 501 };
            Assert.Equal(TaskState.WaitingForTraining, task.TaskState);
            Assert.Equal(501, task.TrainingNeededId);
            Assert.Equal(TaskState.ReservationAvailable, task.SelectedLocation.TaskLocationState);

            // Setting the task's state still writes the location's state, but the getters keep
            // reporting WaitingForTraining while a training is listed.
            task.TaskState = TaskState.NowPossible;
            Assert.Equal(TaskState.WaitingForTraining, task.TaskState);
            Assert.Equal(TaskState.WaitingForTraining, task.SelectedLocationTaskState);
            Assert.Equal(TaskState.NowPossible, task.SelectedLocation.TaskLocationState);

            // Emptying the list of trainings releases the override, and the state set afterwards
            // shows as it is.
            task.RequiredTrainings = new List<int?>();
            task.TaskState = TaskState.CanResume;
            Assert.Equal(TaskState.CanResume, task.TaskState);
            Assert.False(task.IsTrainingNeeded);
        }

        [Theory]
        [InlineData(TaskState.Rejected, null)]
        [InlineData(TaskState.ReservationAvailable, "W pobliżu")]
        public void ARejectedTaskIsListedInTheRejectedSection(TaskState state, string section)
        {
            // Only Rejected replaces the response's section with the RejectedTaskSection resource;
            // other states keep "W pobliżu".
            var task = Listed(state, state);

            Assert.Equal(section ?? UserInterface.RejectedTaskSection, task.Section);
        }

        [Fact]
        public void ATaskWithNoLocationOfItsClosestIdIsListedWithItsOwnState()
        {
            // A closest id of 99 matches neither location id (11 or 12), so no location is
            // selected and the New state still shows.
            var task = Listed(TaskState.New, TaskState.New, 99);

            Assert.Null(task.SelectedLocation);
            Assert.Equal(TaskState.New, task.TaskState);
            Assert.Equal(TaskState.New, task.SelectedLocationTaskState);
        }

        [Theory]
        [InlineData(null, new[] { 101, 105, 104, 102, 103 })]
        [InlineData(TaskOrder.Newest, new[] { 101, 105, 104, 102, 103 })]
        [InlineData(TaskOrder.ShortestTime, new[] { 102, 104, 105, 101, 103 })]
        [InlineData(TaskOrder.LongestTime, new[] { 103, 101, 105, 104, 102 })]
        [InlineData(TaskOrder.Alphabetical, new[] { 105, 103, 102, 104, 101 })]
        public async Task FilteredTasksComeInTheOrderTheFiltersAskFor(TaskOrder? order, int[] ids)
        {
            await LogIn("agent", "Agent123!");
            // Null filters must give the same order as Newest, as the first two cases show.
            var filters = order.HasValue ? new TasksFilters { Order = order.Value } : null;

            var response = await Mvx.IoCProvider.Resolve<ITasksService>().GetFilteredTasks(Warsaw, filters, default);

            Assert.True(response.IsSuccess, response.FormattedErrorMessages);
            // Where keeps only the five seeded ids, in the order the server returned them. Other
            // tasks near Warsaw are skipped, and the sequences are compared element by element.
            Assert.Equal(ids, response.Results.Tasks.Select(t => t.Id).Where(ids.Contains));
        }

        [Fact]
        public void FiltersAreDirtyAwayFromNewestKeepOneOrderTickedAndAreSavedOnPause()
        {
            // Clearing the saved filters makes the screen start from its default order, Newest.
            LorviNoSettings.Filters = null;
            var screen = Mvx.IoCProvider.Resolve<TasksFiltersViewModel>();
            screen.Resumed();
            Assert.True(screen.OrderNewest);
            Assert.False(screen.IsDirty);

            // Assigning the order that is already set does not count as a user change.
            screen.Filters.Order = TaskOrder.Newest;
            Assert.False(screen.UserChanged);

            screen.OrderAlphabetical = true;
            Assert.Equal(TaskOrder.Alphabetical, screen.Filters.Order);
            Assert.False(screen.OrderNewest);
            Assert.True(screen.IsDirty);
            Assert.True(screen.UserChanged);

            // Unticking the only ticked order ticks ShortestTime, so one order stays ticked.
            screen.OrderAlphabetical = false;
            Assert.True(screen.OrderShortTime);
            Assert.Equal(TaskOrder.ShortestTime, screen.Filters.Order);

            // Pausing writes the filters to the saved settings; clearing them again saves Newest.
            screen.Paused();
            Assert.Equal(TaskOrder.ShortestTime, LorviNoSettings.Filters.Order);

            screen.Resumed();
            screen.ClearCommand.Execute(null);
            Assert.True(screen.OrderNewest);
            Assert.False(screen.IsDirty);
            Assert.Equal(TaskOrder.Newest, LorviNoSettings.Filters.Order);
        }

        [Fact]
        public async Task TheStartButtonReservesThenStartsTheTaskOnTheServer()
        {
            // The collectors subscribe before the first tap, so messages published while a command
            // runs are caught.
            var popups = new Published<ShowAbandonPopupMvxMessage>();
            var changes = new Published<ChangeTaskStateMvxMessage>();
            var starts = new Published<TaskStartedMessage>();

            var header = await OpenTask(102);
            Assert.Equal(TaskState.ReservationAvailable, header.TaskState);
            header.StartTaskCommand.Execute(null);
            // The state is set before the message is published, so the message is awaited.
            Assert.True(await Eventually(() => changes.Messages.Any(m => m.Id == 102 && m.TaskState == TaskState.YouCanGoTitle)), "not reserved");
            Assert.Equal(TaskState.YouCanGoTitle, header.TaskState);
            Assert.Equal(TaskState.YouCanGoTitle, header.CurrentTask.SelectedLocationTaskState);

            // The reserving run may still be finishing, and a tap while it runs is ignored.
            Assert.True(await TapUntil(header.StartTaskCommand, () => popups.Messages.Count > 0));
            // A tap on a reserved task opens the abandon popup, and its answer cancels the
            // reservation.
            Assert.True(popups.Messages.Last().CancelReservation);

            // Reopening fetches the list again and shows the server's state after the reservation.
            header = await OpenTask(102);
            Assert.Equal(TaskState.NowPossible, header.TaskState);
            header.StartTaskCommand.Execute(null);
            Assert.True(await Eventually(() => starts.Messages.Any(m => m.TaskId == 102 && m.LocationId == 1003)), "not started");
            Assert.Equal(TaskState.CanResume, header.TaskState);
            Assert.Equal(1003, header.CurrentTask.StartedLocationId);

            // The popup count is taken first, so only a popup shown after the start satisfies the
            // wait.
            var shown = popups.Messages.Count;
            Assert.True(await TapUntil(header.StartTaskCommand, () => popups.Messages.Count > shown));
            // For a started task the popup abandons the started location instead of cancelling a
            // reservation.
            Assert.False(popups.Messages.Last().CancelReservation);
            Assert.Equal(1003, popups.Messages.Last().TaskStartedLocationId);
            Assert.Equal(TaskState.CanResume, (await OpenTask(102)).TaskState);
        }

        /// <summary>
        /// The command is tapped at most ten times, only while done is false. Each tap is followed
        /// by Eventually(done, 1000) before the next. The final check is returned, so the result is
        /// false if ten taps never satisfy done.
        /// </summary>
        private static async Task<bool> TapUntil(System.Windows.Input.ICommand command, Func<bool> done)
        {
            for (var tap = 0; tap < 10 && !done(); tap++)
            {
                command.Execute(null);
                await Eventually(done, 1000);
            }
            return done();
        }

        [Fact]
        public async Task AReservationTheServerRefusesKeepsTheStateAndShowsTheServersError()
        {
            var header = await OpenTask(103);
            var tasks = Mvx.IoCProvider.Resolve<ITasksService>();
            // Task 103 is reserved directly through the service. The screen's later reservation
            // then meets a server refusal, and the second direct call captures that refusal's
            // exact text as the expected message.
            Assert.True((await tasks.ReserveTask(103, 1004, Warsaw)).IsSuccess);
            var refusal = (await tasks.ReserveTask(103, 1004, Warsaw)).FormattedErrorMessages;
            // These collectors subscribe after the direct calls, so only messages from the
            // screen's own attempt are counted.
            var errors = new Published<ShowSidebarMvxMessage>();
            var changes = new Published<ChangeTaskStateMvxMessage>();

            header.StartTaskCommand.Execute(null);

            Assert.True(await Eventually(() => errors.Messages.Any()));
            Assert.Equal(UserInterface.ErrorOccured, errors.Messages.Single().SidebarPresentationData.Title);
            Assert.Equal(refusal, errors.Messages.Single().SidebarPresentationData.Message);
            Assert.Equal(TaskState.ReservationAvailable, header.TaskState);
            Assert.False(header.IsLoading);
            Assert.Empty(changes.Messages);
        }

        [Fact]
        public async Task AJobStoppedWhileItRunsDoesNotRunAgain()
        {
            // With a 50 ms period, 600 ms would allow about a dozen runs. A count of one shows
            // that Stop inside a run prevents any further scheduling.
            var job = new StoppingJob { ExecutePeriod = TimeSpan.FromMilliseconds(50) };

            await job.Start();
            await Task.Delay(600);

            Assert.Equal(1, job.Runs);
            Assert.False(job.IsRunning);
        }

        [Fact]
        public async Task ABannerStillShownIsClosedByCloseIfShown()
        {
            var banner = Mvx.IoCProvider.IoCConstruct<SidebarViewModel>();
            var taps = new Published<SideBarTappedMessage>();
            // The banner lasts 4000 ms and the test waits only 300, so the banner is still shown
            // when CloseIfShown is called.
            banner.Prepare(new SidebarPresentationData { Message = "Saved", Duration = 4000 });
            await Task.Delay(300);

            SidebarViewModel.CloseIfShown();

            // Exactly one tap message from this banner shows it was closed once.
            Assert.Single(taps.Messages, m => m.Sender == banner);
        }

        /// <summary>
        /// A task as TasksService lists it: its first location is the selected one.
        /// </summary>
        private static AgentTaskLight Listed(TaskState selected, TaskState other, int closest = 11)
        {
            // Location 11 comes first, so the default closest id of 11 selects it; a selected
            // state of Rejected puts both locations at Rejected.
            var response = new TaskModelLightResponse
            {
                BackendId = 1,
                Name = "Task",
                Section = "W pobliżu",
                TaskTime = TimeSpan.FromMinutes(30),
                ClosestLocationId = closest,
                Cycles = new List<TaskCycleResponse>(),
                LocationResponse = new List<LocationResponse>
                {
                    new LocationResponse { BackendId = 11, Name = "First", TaskLocationState = selected },
                    new LocationResponse { BackendId = 12, Name = "Second", TaskLocationState = other }
                }
            };
            return response.ToPresentationModel();
        }

        /// <summary>
        /// The header of the task's screen, opened from the server's list as the map opens it.
        /// </summary>
        private static async Task<TaskCommandAgentTitle> OpenTask(int taskId)
        {
            // The test logs in again each time, because every test has a new container.
            await LogIn("agent", "Agent123!");
            var listed = await Mvx.IoCProvider.Resolve<ITasksService>().GetTasks(Warsaw, default);
            var screen = Mvx.IoCProvider.Resolve<AgentTaskInfoViewModel>();
            // Prepare then Resumed is the order in which the screen sets up its header from the
            // listed task.
            screen.Prepare(listed.Results.Tasks.Single(t => t.Id == taskId));
            screen.Resumed();
            return (TaskCommandAgentTitle)screen.Header;
        }

        /// <summary>A job whose run stops it, as a screen that pauses while the run is in progress.</summary>
        private sealed class StoppingJob : Job
        {
            public int Runs;

            protected override Task OnExecuted()
            {
                Runs++;
                // The job stops itself from inside its own run, as a screen pausing during a run
                // would.
                Stop();
                return Task.CompletedTask;
            }
        }
    }
}
