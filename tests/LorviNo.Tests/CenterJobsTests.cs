using System;
using System.Linq;
using LorviNo.Core.Models.Menu;
using LorviNo.Core.Resources;
using Xunit;

namespace LorviNo.Tests
{
    /// <summary>
    /// Jobs 22, 29, 31 and 32 (achievements, the command center, push notifications, sensors),
    /// from the app's start on the launcher's host, against the back-end stand-in. The agent
    /// (601100200) has 5200 experience points on the server and holds the reserved tasks of the
    /// seed; his worker holds "Gazetka promocyjna".
    /// </summary>
    public class CenterJobsTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public CenterJobsTests(BackendServer server)
        {
            _server = server;
        }

        [Fact]
        public void Job22_TheServersPointsLeaveOnlyTheLevelsAheadOnTheAchievementProgress()
        {
            var app = TaskJobs.LogIn(_server, "601100200");
            app.Show("AchivementProgressViewModel");
            var progress = (string) app.Screen();
            Assert.Contains("fragment: AchievementProgressFragment", progress);
            Assert.Contains("#achievements_progress_fragment_selected_achievements_recycler 4 items", progress);
            Assert.Contains("#achievementTitle \"Przyjaciel wesołego diabła\"", progress);
            Assert.DoesNotContain("Gładkoręki", progress);
        }

        [Fact]
        public void Job29_TheAgentsCommandCenterAndTaskHistoryListTheTasksTheServerHoldsForHim()
        {
            var app = TaskJobs.LogIn(_server, "601100200");
            TaskJobs.Open(app, "Audyt regału – soki");
            MediaJobs.StartAt(app, "yesOption");
            // The selected task ignores a second selection: another one is selected before the center.
            app.Tap("backButton");
            TaskJobs.Open(app, "Przymierzalnie");
            app.Show("AgentCommandCenterViewModel");
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains("#taskTitle \"Audyt regału – soki\""))));
            var center = (string) app.Screen();
            Assert.Contains("fragment: AgentCommandCenterFragment", center);
            Assert.Contains("#taskTitle \"Liczenie półek\"", center);
            Assert.DoesNotContain("Gazetka promocyjna", center);
            // Reserved and started rows read the active button; the started one opens its details.
            Assert.DoesNotContain(UserInterface.TaskModelLight_buttonUnavailable, center);
            app.Pick("myTasksRecycler", 0);
            MediaJobs.WaitFor(app, "#taskText \"Audyt regału – soki\"");

            app.Show("AgentWorkerTaskHistoryViewModel");
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains("#recentTaskAddress \"ul. Grochowska 100, Warszawa\""))));
        }

        [Fact]
        public void Job31_TheDevicesTokenReachesTheServerAndAPushIsShown()
        {
            var app = TaskJobs.LogIn(_server, "601100200");
            var shown = (string) app.Push("Nowe zadanie w pobliżu");
            Assert.Contains($"notification: {UserInterface.ApplicationTitle}: Nowe zadanie w pobliżu", shown);
            Assert.Contains("notification: LorviNo: Nowe zadanie w pobliżu", shown);
            Assert.True(app.WaitFor((Func<bool>) (() => _server.LastLine($"Push hub: device {(string) app.PushToken} ") != null)));
            Assert.EndsWith("registered for user 1", _server.LastLine($"Push hub: device {(string) app.PushToken} "));
        }

        [Fact]
        public void Job32_AccelerometerAndMagneticReadingsTurnTheSelfMarkerToTheHeading()
        {
            var app = TaskJobs.LogIn(_server, "601100200");
            // The phone lies flat with magnetic north along its x axis, so its top points west; the
            // app keeps 5 % of each reading, so gravity is given twice over to stay above free fall.
            app.Sense("accelerometer", 0f, 0f, 20f);
            app.Sense("magnetic", 20f, 0f, -40f);
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains("marker: \"\" at 52.2297,21.0122 rotation 270")), TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public void Job29_WithNoTasksListedThePullsShowTheNoTasksTextWhoseDialogMailsTheSupport()
        {
            // With no GPS fix the list waits for one: a pull reloads, a second within 60 s finds it empty.
            var app = WalletJobs.LogIn(_server, "601100200");
            app.Tap("listButton");
            app.Swipe("swipeRefreshLayout", 0f, 0f, 0f, 300f);
            app.Swipe("swipeRefreshLayout", 0f, 0f, 0f, 300f);
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains($"#noTasksText \"{UserInterface.AgentList_NoTaskQuestion}\""))));
            app.Tap("noTasksText");
            app.Answer(UserInterface.AgentList_ClickHere);
            Assert.Contains("opened outside the app: android.intent.action.SENDTO mailto:support@helpdesk.example", (string) app.Screen());
        }
    }

    /// <summary>The achievement levels that the user's points leave, and the progress toward the next one.</summary>
    public class CenterRulesTests : IClassFixture<BackendServer>
    {
        public CenterRulesTests(BackendServer server)
        {
            CoreApp.Start();
        }

        [Theory]
        [InlineData(120, 6, "Gładkoręki", 3)]
        [InlineData(3500, 6, "Gładkoręki", 100)]
        [InlineData(5200, 4, "Przyjaciel wesołego diabła", 20)]
        [InlineData(12000, 1, "Stranger Things 2", 100)]
        public void PassedLevelsAreDroppedButTheHighestOfThemAndProgressRunsFromItToTheNext(int points, int levels, string first, int percentage)
        {
            var row = new AchievementMenuItem(string.Empty, string.Empty, default(MenuType), null, null);
            row.CurrentPoints = points;

            Assert.Equal(levels, row.ProgressItems.Count);
            Assert.Equal(first, row.ProgressItems.First().Title);
            Assert.Equal(percentage, row.ProgressPercentage);
        }
    }
}
