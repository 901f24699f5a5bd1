using System;
using System.Linq;
using LorviNo.Core.Resources;
using Xunit;

namespace LorviNo.Tests
{
    /// <summary>
    /// Jobs 10 to 19 (the main screen, tasks and their steps), from the app's start on the
    /// launcher's host, against the back-end stand-in. The phone stands in the centre of Warsaw,
    /// where the seeded tasks are.
    /// </summary>
    public class TaskJobsTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public TaskJobsTests(BackendServer server)
        {
            _server = server;
        }

        [Fact]
        public void Job10_TheServersTasksShowAsMarkersAndInTheListWhichTheFiltersOrderAndWhoseTaskOffersItsLocations()
        {
            var app = TaskJobs.LogIn(_server, "601100200");
            var main = (string) app.Screen();
            Assert.Contains("#taskTitle \"Badanie obsługi klienta\"", main);
            Assert.Contains("marker: \"\" at 52.231,21.0122", main);

            app.Tap("listButton");
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains("#view_task_text \"W pobliżu\""))));
            Assert.True(TaskJobs.Row(app, "Kontrola półki – napoje") < TaskJobs.Row(app, "Ceny paliw"));
            // The worker gives "Gazetka promocyjna" back on the server: a pull lists it.
            using var http = new System.Net.Http.HttpClient { BaseAddress = new Uri(_server.Url) };
            var token = http.PostAsync("api/token", new System.Net.Http.StringContent("{\"grantType\":\"password\",\"login\":\"worker\",\"password\":\"Worker123!\"}")).Result.Content.ReadAsStringAsync().Result;
            http.DefaultRequestHeaders.Add("Authorization", "Bearer " + System.Text.Json.JsonDocument.Parse(token).RootElement.GetProperty("accessToken").GetString());
            http.PostAsync("api/tasks/107/cancelReservation", null).Result.EnsureSuccessStatusCode();
            app.Swipe("swipeRefreshLayout", 0f, 0f, 0f, 300f);
            Assert.True(app.WaitFor((Func<bool>) (() => TaskJobs.Row(app, "Gazetka promocyjna") >= 0)));

            app.Tap("filtersButton");
            app.Tap("orderAlphabetical");
            app.Back();
            Assert.True(app.WaitFor((Func<bool>) (() => TaskJobs.Row(app, "Ceny paliw") >= 0
                && TaskJobs.Row(app, "Ceny paliw") < TaskJobs.Row(app, "Kontrola półki – napoje"))));

            app.Pick("recycler_view", TaskJobs.Row(app, "Kontrola półki – napoje"));
            var locations = (string) app.Screen();
            Assert.Contains("fragment: SelectLocationFragment", locations);
            Assert.Contains("#locationAddress \"ul. Świętokrzyska 30, Warszawa\"", locations);
            app.Pick("locationsRecycler", 1);
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains("fragment: AgentTaskInfoFragment"))));
            Assert.Contains("#taskText \"Kontrola półki – napoje\"", (string) app.Screen());

            // The list's map button brings the map back; there two backs in a row leave the screen.
            app.Tap("backButton");
            app.Tap("mapButton#2");
            Assert.True(app.WaitFor((Func<bool>) (() => !((string) app.Screen()).Contains("fragment: AgentWorkerListFragment"))));
            app.Back();
            app.Back();
            Assert.DoesNotContain("activity: MainActivity", (string) app.Screen());
        }

        [Fact]
        public void Job11_AReservationReachesTheServerAndItsCancellationIsConfirmedInTheAbandonPopup()
        {
            var app = TaskJobs.LogIn(_server, "601100200");
            TaskJobs.Open(app, "Badanie obsługi klienta");
            Assert.Contains("fragment: AgentTaskInfoFragment", (string) app.Screen());

            // The header acts on the selected location's state, which it takes a moment after the
            // steps are shown; the button's look does not change between the taps.
            System.Threading.Thread.Sleep(3000);
            app.Tap("startTaskButton");
            System.Threading.Thread.Sleep(3000);
            // The reserved task reopens from the map panel, after another (the selected one ignores taps).
            app.Tap("backButton");
            TaskJobs.Open(app, "Zdjęcie witryny");
            app.Tap("backButton");
            TaskJobs.Open(app, "Badanie obsługi klienta");
            System.Threading.Thread.Sleep(3000);
            app.Tap("startTaskButton");
            Assert.Equal(UserInterface.TaskInfo_AbandonPopupTitle, (string) app.Text("title"));

            app.Tap("yesButton");
            var screen = (string) app.Screen();
            Assert.DoesNotContain("fragment: AbandonPopupFragment", screen);
            Assert.DoesNotContain(UserInterface.ErrorOccured, screen);
        }

        [Fact]
        public void Job16_TheFuelPriceHistoryListsTheServersHistory()
        {
            var app = TaskJobs.LogIn(_server, "601100200");
            app.Show("FuelPricesHistoryViewModel");
            Assert.Contains("fragment: FuelPricesHistoryFragment", (string) app.Screen());
            app.Pick("recycler_view", 0);
            var history = (string) app.Screen();
            Assert.Contains("#fuelHistoryName \"Ceny paliw – luty\"", history);
            Assert.Contains("#fuelHistoryName \"Ceny paliw – styczeń\"", history);
            app.Tap("layout_fuel_price_root");
            Assert.Contains("#fuelPrice \"6.95\"", (string) app.Screen());
        }
    }

    internal static class TaskJobs
    {
        /// <summary>
        /// A fresh start with the phone in the centre of Warsaw, through the onboarding and the phone
        /// log-in of a seeded user (number without its prefix), to the main screen with the server's
        /// tasks in its panel.
        /// </summary>
        public static dynamic LogIn(BackendServer server, string phone)
        {
            var app = WalletJobs.LogIn(server, phone, device => device.Locate(52.2297, 21.0122));
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains("#taskTitle \"Ceny paliw\""))));
            app.Settle();
            return app;
        }

        /// <summary>The row of the task of that title in the task list (sections and tasks), or -1.</summary>
        public static int Row(dynamic app, string title)
        {
            return ((string) app.Screen()).Split('\n')
                .SkipWhile(line => !line.Contains("#recycler_view"))
                .TakeWhile(line => !line.Contains("#loading_tasks_progressBar"))
                .Where(line => line.Contains("#view_task_text") || line.Contains("#taskTitle"))
                .ToList()
                .FindIndex(line => line.Contains($"#taskTitle \"{title}\""));
        }

        /// <summary>Taps the task of that title in the main screen's panel.</summary>
        public static void Open(dynamic app, string title)
        {
            var panel = ((string) app.Screen()).Split('\n')
                .SkipWhile(line => !line.Contains("#tasksPanelRecyclerView"))
                .Where(line => line.Contains("#taskTitle"))
                .ToList();
            app.Pick("tasksPanelRecyclerView", panel.FindIndex(line => line.Contains($"\"{title}\"")));
            app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains("#commandTitle")));
        }
    }
}
