/*
 * End-to-end tests for a task's steps. Each test drives a separate app process through the
 * `dynamic` handle that `TaskJobs.LogIn` returns, and runs against the shared `BackendServer`
 * fixture. The tests tap, pick and type on views by id, then poll the app's screen dump for lines
 * of the form `#viewId "text"`. Two of the tests then start the core in the test process, log in
 * as the agent and read the task from the server through the app's own services to check what was
 * stored. `StepJobs` supplies those two helpers: the server-side read of a task's steps, and a
 * wait for a step to open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Tasks;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses.Tasks;
using Xunit;
using static LorviNo.Tests.TestSupport;

namespace LorviNo.Tests
{
    /// <summary>
    /// Job 12 (a task's steps), from the app's start on the launcher's host, against the back-end
    /// stand-in: the agent does the steps of task 120, which the seed keeps reserved for him.
    /// </summary>
    public class StepJobsTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// xUnit builds one fixture for the whole class through `IClassFixture` and passes it to
        /// each test's constructor, so all three tests share one server and its seed.
        /// </summary>
        private readonly BackendServer _server;

        public StepJobsTests(BackendServer server)
        {
            _server = server;
        }

        [Fact]
        public async Task Job12_EachStepTakesItsAnswerAnEmptyNumberIsRefusedAndTheFinishedTaskReachesTheServer()
        {
            var app = TaskJobs.LogIn(_server, "601100200");
            TaskJobs.Open(app, "Audyt regału – soki");
            MediaJobs.StartAt(app, "yesOption");

            app.Tap("yesOption");
            MediaJobs.WaitFor(app, "#optionCheck \"Na wysokości oczu\"");
            app.Pick("optionsRecycler", 0);
            app.Tap("proceedButton");
            // The trailing `[ ]` and newline make the wait match only while this option's checkbox
            // is still unticked.
            MediaJobs.WaitFor(app, "#optionCheck \"Jabłko\" [ ]\n");
            app.Tap("optionCheck");
            app.Tap("proceedButton");
            MediaJobs.WaitFor(app, "#optionCheck \"2 l\"");
            // The step after the multiple choice must not list this option at all, so its choices
            // depend on the earlier answers.
            Assert.DoesNotContain("\"3 l\"", (string) app.Screen());
            app.Pick("optionsRecycler", 1);
            app.Tap("proceedButton");
            MediaJobs.WaitFor(app, "#priceEditText");
            // Proceeds with the price left empty; the summary later sends the test back to it.
            app.Tap("proceedButton");
            MediaJobs.WaitFor(app, "#countOptions");
            app.Pick("countOptions", 3);
            app.Tap("proceedButton");
            MediaJobs.WaitFor(app, "#numberEditText");

            // Tapping next with the number box empty must be refused, and the sidebar must show
            // the out-of-bounds resource text.
            app.Tap("nextButton");
            Assert.Equal(UserInterface.Number_OutOfBounds, (string) app.Text("sidebarMessage"));
            app.Type("numberEditText", "7");
            app.Tap("nextButton");
            MediaJobs.WaitFor(app, "#OpenAnswerCommand_openAnswerEditText");
            app.Type("OpenAnswerCommand_openAnswerEditText", "Soki stoją równo");
            app.Tap("nextButton");
            MediaJobs.WaitFor(app, "#selectedDate");
            app.Tap("selectedDate");
            app.Answer("ok");
            // The date step is answered with the picker's ok, which must fill in today's date in
            // the `dd.MM.yyyy` form.
            MediaJobs.WaitFor(app, $"#selectedDate \"{DateTime.Today:dd.MM.yyyy}\"");
            app.Tap("proceedButton");
            // A rating step counts as open only once its description line follows its title, so
            // the wait uses `WaitForStep` rather than a bare title match.
            StepJobs.WaitForStep(app, "Jak chętnie polecisz sklep?");
            app.Pick("rateOptionsRecycler", 2);
            app.Tap("proceedButton");
            StepJobs.WaitForStep(app, "Oceń czystość regału");
            app.Pick("rateOptionsRecycler", 1);
            app.Tap("proceedButton");
            StepJobs.WaitForStep(app, "Kod rabatowy");
            app.Tap("generateCodeButton");
            // The closing quote is left off, so only the start of the generated code, which
            // carries the task's id, is checked.
            MediaJobs.WaitFor(app, "#code \"LV-120-");
            app.Tap("proceedButton");
            StepJobs.WaitForStep(app, "Zwrot za zakup");
            app.Type("refundEditText", "2550");
            app.Tap("proceedButton");
            // The price left empty: the summary lists the answered steps and sends back to it.
            MediaJobs.WaitFor(app, "#TaskCommandGroup_groupRecyclerView 13 items");
            app.Tap("proceedButton");
            MediaJobs.WaitFor(app, "#priceEditText");
            app.Type("priceEditText", "1299");
            app.Tap("proceedButton");
            // After the price is filled in, the counter must read every step answered before the
            // task can be finished.
            MediaJobs.WaitFor(app, "#tasksCompletedTitle \"15/15\"");
            MediaJobs.WaitFor(app, "#TaskCommandGroup_groupRecyclerView 13 items");
            // The trailing space matches the footer's line whatever its text.
            MediaJobs.WaitFor(app, "#footerTitle ");
            app.Tap("proceedButton");
            MediaJobs.WaitFor(app, "#finishTaskButton \"");
            app.Tap("finishTaskButton");
            MediaJobs.WaitFor(app, $"#sidebarTitle \"{UserInterface.FinishedTask}\"");

            // The check moves into the test process: `CoreApp.Start` and the agent's log-in let
            // `ITasksService` query the server directly, and the finished task must appear in the
            // agent's recent tasks by name.
            CoreApp.Start();
            await LogIn("agent", "Agent123!");
            var history = await Mvx.IoCProvider.Resolve<ITasksService>().GetRecentTasksAsync();
            Assert.Contains(history.Results, t => t.TaskName == "Audyt regału – soki");
        }

        [Fact]
        public void AGroupsAndAFormsStepsOpenOnATapAndTheTaskIsFinishedWhenTheyAreAnswered()
        {
            var app = TaskJobs.LogIn(_server, "601100200");
            TaskJobs.Open(app, "Przymierzalnie");
            MediaJobs.StartAt(app, "numberEditText");

            // The group's inner steps are hidden until its row is picked.
            Assert.DoesNotContain("#yesOption", (string) app.Screen());
            app.Pick("TaskCommandGroup_groupRecyclerView", 0);
            MediaJobs.WaitFor(app, "#yesOption");
            app.Tap("yesOption");
            app.Type("numberEditText", "5");
            // After the number is typed, the app either opens the next group by itself or shows a
            // proceed button. The wait accepts both outcomes, and the following `if` taps proceed
            // only in the second case. On timeout, the screen dump becomes the failure message.
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains("#commandTitle \"Imię\"")
                || ((string) app.Screen()).Contains("#proceedButton "))), (string) app.Screen());
            if (!((string) app.Screen()).Contains("#commandTitle \"Imię\""))
            {
                app.Tap("proceedButton");
            }
            MediaJobs.WaitFor(app, "#commandTitle \"Imię\"");
            // Row 0 of the group list now opens the form's steps.
            app.Pick("TaskCommandGroup_groupRecyclerView", 0);
            MediaJobs.WaitFor(app, "#OpenAnswerCommand_openAnswerEditText");
            app.Type("OpenAnswerCommand_openAnswerEditText", "Kasia");
            app.Tap("nextButton");
            MediaJobs.WaitFor(app, "#finishTaskButton \"");
            app.Tap("finishTaskButton");
            MediaJobs.WaitFor(app, $"#sidebarTitle \"{UserInterface.FinishedTask}\"");
        }

        [Fact]
        public async Task AChosenNationalityIsItsStepsAnswerOnTheServerAndALinkOpensItsPageInTheAppsWebView()
        {
            // The seed keeps task 103 free; the app starts a task that it found reserved.
            CoreApp.Start();
            await LogIn("agent", "Agent123!");
            // Reserves task 103 at location 1004 on the server before the app starts.
            // `Geolocation.NullLocation` stands for no position.
            await Mvx.IoCProvider.Resolve<ITasksService>().ReserveTask(103, 1004, Geolocation.NullLocation);
            var app = TaskJobs.LogIn(_server, "601100200");
            TaskJobs.Open(app, "Badanie obsługi klienta");
            app.Tap("startTaskButton");
            MediaJobs.WaitFor(app, "#proceedButton ");

            // Row 5 of the task's info list opens the nationality step.
            app.Pick("taskInfoCommandsList", 5);
            app.Tap("selectedNationality");
            app.Pick("nationalitiesRecycler", 0);
            app.Tap("proceedButton");
            MediaJobs.WaitFor(app, "#link \"Otwórz regulamin\"");
            app.Tap("link");
            // The link must open inside the app's web view, which shows the loaded page in the
            // dump.
            MediaJobs.WaitFor(app, "#webView page https://www.lorvino.test/regulamin");

            var steps = await StepJobs.ServerSteps(103, 1004);
            // The step with command id 10305 must hold the three-letter code of the first
            // nationality in the list.
            Assert.Equal("AFG", steps.Single(s => s.CommandId == 10305).Answer);
        }
    }

    /// <summary>
    /// Helpers shared by the step tests that work outside the app's screens.
    /// </summary>
    internal static class StepJobs
    {
        /// <summary>The steps of the task at the location as the server gives them to the agent, with his answers.</summary>
        public static async Task<List<TaskCommandResponse>> ServerSteps(int taskId, int locationId)
        {
            // Restarts the core and logs in every time it is called, so it does not depend on
            // earlier state in the test process.
            CoreApp.Start();
            await LogIn("agent", "Agent123!");
            // The zeros and the `null` are passed to `GetTaskDetails` as they stand. The `Results`
            // of the REST call is the list of steps with the agent's answers.
            return (await Mvx.IoCProvider.Resolve<IRestService>().Execute<ITasksApi, List<TaskCommandResponse>>(
                api => api.GetTaskDetails(taskId, locationId, 0, 0, 0, null, default))).Results;
        }

        /// <summary>Waits until the step of that title is open: its description line follows its title.</summary>
        public static void WaitForStep(dynamic app, string title)
        {
            // The lambda is cast to `Func<bool>` because a lambda cannot be passed to a call on a
            // `dynamic` receiver without a delegate type.
            Assert.True(app.WaitFor((Func<bool>) (() =>
            {
                var lines = ((string) app.Screen()).Split('\n').ToList();
                // `EndsWith` matches the whole quoted title, so a title that only contains this
                // one does not match.
                var at = lines.FindIndex(line => line.EndsWith($"#commandTitle \"{title}\""));
                // Requires the line right after the title to be the description. A title listed
                // without its description, such as a row in a summary, does not count as an open
                // step.
                return at >= 0 && lines[at + 1].Contains("#commandDescription");
            })), $"The step {title} never opened");
        }
    }
}
