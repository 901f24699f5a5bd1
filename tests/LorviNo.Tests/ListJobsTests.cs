/*
 * Drives the app's list jobs through a dynamic app handle and checks them against the text dump of
 * its screen. In that dump a line like #id "text" is a view, "N items" is a list's row count, and
 * [x] or [ ] is a ticked or unticked box. Every test first calls Start, which logs the seeded
 * agent in by phone, opens the named task, waits, taps start and waits for a text the started task
 * shows. The last test also reads the task's steps back from the server through
 * StepJobs.ServerSteps. One BackendServer fixture is shared by all tests of the class.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LorviNo.Core.Resources;
using Xunit;

namespace LorviNo.Tests
{
    /// <summary>
    /// Jobs 13 and 14 (the duplicates of an object; EAN items scanned or typed into a list), from
    /// the app's start on the launcher's host, against the back-end stand-in, on tasks that the
    /// seed has reserved for the agent.
    /// </summary>
    public class ListJobsTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// One fixture instance for the whole class, given by xUnit through IClassFixture; Start
        /// passes it to the log-in.
        /// </summary>
        private readonly BackendServer _server;

        public ListJobsTests(BackendServer server)
        {
            _server = server;
        }

        [Fact]
        public void Job13_DuplicatesAreAddedToTheListOpenedBySelectionAndDeletedByALongClick()
        {
            var app = Start("Liczenie półek", "fragment: CommandDuplicateFragment");

            // Each tap adds one duplicate. The asserts below show they are named "Półka 1" and
            // "Półka 2" and that a new duplicate starts unticked.
            app.Tap("addDuplicateButton");
            app.Tap("addDuplicateButton");
            var list = (string) app.Screen();
            Assert.Contains("#duplicateItemName \"Półka 1\"", list);
            Assert.Contains("#duplicateItemName \"Półka 2\"", list);
            Assert.Contains("#duplicateItemCompleted \"\" [ ]", list);

            // Picking a row by position opens its duplicate, which shows the step's question as
            // its title.
            app.Pick("settings_recycler", 1);
            Assert.Contains("#commandTitle \"Czy półka jest pełna?\"", (string) app.Screen());

            // Hold is a long click. It asks for confirmation under the resource title, and only
            // the "ok" answer deletes the row.
            app.Hold("settings_recycler", 2);
            Assert.Contains($"\"{UserInterface.CommandDuplicate_DeleteTitle}\"", (string) app.Screen());
            app.Answer("ok");
            list = (string) app.Screen();
            // After the delete the list reports 3 rows and no row shows the deleted duplicate's
            // name.
            Assert.Contains("#settings_recycler 3 items", list);
            Assert.DoesNotContain("\"Półka 2\"", list);
        }

        [Fact]
        public void Job14_AScannedAndATypedEanAreFoundInTheListAndTheServerTakesTheAnswer()
        {
            var app = Start("Skanowanie regałów", "#scanButton");

            app.Tap("scanButton");
            Assert.StartsWith("activity: BarcodeScanningActivity", (string) app.Screen());
            // One code comes from the scanner and the other is typed into the manual barcode
            // dialog, so both input paths are covered. Back then returns to the item list.
            app.Scan("5900000000011");
            app.Tap("manualBarcodeButton");
            app.Answer("5900000000028");
            app.Back();
            var list = (string) app.Screen();
            // Both codes matched list items, so the list keeps 2 rows and none is left marked as
            // not scanned.
            Assert.Contains("#itemsListRecycler 2 items", list);
            Assert.Contains("#itemSubtitle \"Zeskanowano\"", list);
            Assert.DoesNotContain("#itemSubtitle \"Nie zeskanowano\"", list);

            // Finishing needs every required step answered on the server.
            app.Tap("proceedButton");
            app.Tap("finishTaskButton");
            // WaitFor polls the screen instead of reading it once, because the finished state
            // shows only after the server has taken the answers.
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains("#sidebarTitle \"Finished task\""))));
        }

        [Fact]
        public void AnEanThatIsNotInTheListIsAddedOnlyWhenTheUserConfirmsIt()
        {
            var app = Start("Skanowanie zaplecza", "#scanButton");
            // The title of the confirmation dialog that a code missing from the list raises.
            var asked = $"dialog (Confirm): \"{UserInterface.Ean_NotFoundInDatabase_Title}\"";
            app.Tap("scanButton");

            app.Scan("5900000000097");
            Assert.Contains(asked, (string) app.Screen());
            // A cancelled code must leave no trace; the next code is confirmed and must appear in
            // the list as an item named after the code.
            app.Answer("cancel");
            app.Scan("5900000000080");
            Assert.Contains(asked, (string) app.Screen());
            app.Answer("ok");
            app.Back();

            var list = (string) app.Screen();
            Assert.Contains("#itemsListRecycler 2 items", list);
            Assert.Contains("#itemName \"5900000000080\"", list);
            Assert.DoesNotContain("5900000000097", list);
        }

        [Fact]
        public void AnItemWithStepsOpensTheItemListAndIsCompletedOnlyWhenItsStepsAreAnswered()
        {
            // This task has no scanning, so its scan button is gone and its two items come from
            // the seed.
            var app = Start("Porządek na regałach", "#itemsListRecycler 2 items");
            Assert.Contains("#scanButton (gone)", (string) app.Screen());

            app.Pick("itemsListRecycler", 1);
            var item = (string) app.Screen();
            Assert.StartsWith("activity: ItemListActivity", item);
            Assert.Contains("#commandTitle \"Regał F – nabiał\"", item);
            // Completing before the item's step is answered shows a dialog with the
            // additional-data text instead of completing. "ok" only dismisses it.
            app.Tap("completeButton");
            Assert.Contains(UserInterface.TaskInfoButton_AdditionalData_Text, (string) app.Screen());
            app.Answer("ok");

            // Once the step is answered, complete returns to the main screen, where one row is
            // ticked and the other is still unticked.
            app.Tap("yesOption");
            app.Tap("completeButton");
            var list = (string) app.Screen();
            Assert.StartsWith("activity: MainActivity", list);
            Assert.Contains("#itemCompleted \"\" [x]", list);
            Assert.Contains("#itemCompleted \"\" [ ]", list);
        }

        [Fact]
        public async Task AnEanScannedOnAnEanListStepIsAddedOnlyAfterItsNameIsTypedAndTheListsAndProductsAnswersReachTheServer()
        {
            var app = Start("Skanowanie dostawy", "#eanListRecycler");

            // The first scan is left with Back before a name is typed, so nothing is added and the
            // list stays at 0 rows.
            app.Tap("scanButton");
            app.Scan("5900000000042");
            MediaJobs.WaitFor(app, "activity: EanTasksActivity");
            app.Back();
            var list = (string) app.Screen();
            Assert.StartsWith("activity: MainActivity", list);
            Assert.Contains("#eanListRecycler 0 items", list);

            app.Tap("scanButton");
            app.Scan("5900000000042");
            MediaJobs.WaitFor(app, "activity: EanTasksActivity");
            // The second scan gets a typed name; only then does complete add it, giving 1 row.
            app.Type("itemTaskEanParameterHeader", "Sok jabłkowy");
            app.Tap("completeButton");
            MediaJobs.WaitFor(app, "#eanListRecycler 1 items");
            app.Tap("proceedButton");
            MediaJobs.WaitFor(app, "#productListRecycler 2 items");
            // Positions 0 and 1 are the two product rows. Each opens its own step screen, and
            // completing it returns to the main screen before the next one is picked.
            foreach (var product in new[] { 0, 1 })
            {
                app.Pick("productListRecycler", product);
                MediaJobs.WaitFor(app, "activity: EanTasksActivity");
                app.Tap("completeButton");
                MediaJobs.WaitFor(app, "activity: MainActivity");
            }
            app.Tap("proceedButton");
            MediaJobs.WaitFor(app, "#finishTaskButton \"");

            // Reads the steps stored on the server for the ids passed. Step 13302 must be
            // completed, and step 13303's answer must hold both product names.
            var steps = await StepJobs.ServerSteps(133, 1331);
            Assert.True(steps.Single(s => s.CommandId == 13302).Data.IsCompleted);
            Assert.All(new[] { "\"Woda mineralna 1,5 l\"", "\"Sok jabłkowy 1 l\"" }, name => Assert.Contains(name, steps.Single(s => s.CommandId == 13303).Answer));
        }

        /// <summary>Logs the agent in, opens the task and starts it, until the screen shows what the started task shows.</summary>
        private dynamic Start(string task, string shown)
        {
            // Phone log-in of the seeded agent, ending on the main screen.
            var app = TaskJobs.LogIn(_server, "601100200");
            TaskJobs.Open(app, task);
            // The header acts on the selected location's state, which it takes a moment after
            // the steps are shown.
            System.Threading.Thread.Sleep(3000);
            // Tapped only after the pause, so that the start acts on the settled header state.
            app.Tap("startTaskButton");
            // Fails the test if the expected text never shows. Callers can then act on the started
            // task at once.
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains(shown))));
            return app;
        }
    }
}
