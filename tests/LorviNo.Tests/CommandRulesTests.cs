/*
 * Checks the rules of task steps. Each test logs in as the seeded agent, then either loads a
 * task's steps through the resolved ICommandsService or opens a task's screen through
 * AgentTaskInfoViewModel. It then sets answers and reads completion, the response text and the
 * messages recorded by Published collectors on the MvvmCross messenger. Step returns one step by
 * its command id, taken from the steps served for a task and location at Warsaw. OpenTask prepares
 * the task screen with the task as the task service lists it, resumes the screen and waits until
 * its path holds steps. Collectors are created after the step loads, so they hold only the
 * messages caused by the answer under test.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Rtr;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Achivements;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using Xunit;
using static LorviNo.Networking.Models.Responses.Tasks.Command.ApiTaskCommandOpenAnswer;
using static LorviNo.Tests.TestSupport;

namespace LorviNo.Tests
{
    /// <summary>
    /// How the steps of a task check their answers and follow each other, on the steps that the
    /// back-end stand-in serves for its seeded tasks (101: the shelf check, 103: the survey with a
    /// group, 120: the agent's shelf audit), built by CommandsService as the app builds them.
    /// </summary>
    public class CommandRulesTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// Task ids paired with the location ids that are passed with them to GetAgentTaskCommands;
        /// FuelTask and FuelLocation serve the fuel-price step used near the end.
        /// </summary>
        private const int ShelfTask = 101, ShelfLocation = 1001, SurveyTask = 103, SurveyLocation = 1004, AuditTask = 120, AuditLocation = 1201, FuelTask = 140, FuelLocation = 1401;
        /// <summary>
        /// Fixed position passed as the agent's location to each service call here and to
        /// ToTaskCommandResult.
        /// </summary>
        private static readonly Geolocation Warsaw = new Geolocation(52.2297, 21.0122);

        /// <summary>
        /// xUnit constructs the class once per test case, so the core app is started before every
        /// test, while the BackendServer fixture is built once and shared by the class.
        /// </summary>
        public CommandRulesTests(BackendServer server)
        {
            CoreApp.Start();
        }

        /// <summary>
        /// With IsPesel off, the rows accept 1 and 99 and refuse an empty answer, 0, 100 and "12a".
        /// With IsPesel on, the two eleven-digit values differ only in their last digit and just
        /// one passes, and a short "5" fails.
        /// </summary>
        [Theory]
        [InlineData(false, "", false)]
        [InlineData(false, "0", false)]
        [InlineData(false, "1", true)]
        [InlineData(false, "99", true)]
        [InlineData(false, "100", false)]
        [InlineData(false, "12a", false)]
        [InlineData(true, "44051401359", true)]
        [InlineData(true, "44051401358", false)]
        [InlineData(true, "5", false)]
        public async Task NumberAnswerMustBeWithinItsBoundsOrAValidPesel(bool isPesel, string answer, bool accepted)
        {
            // IsPesel is set on the loaded step's presentation model, overriding what the server
            // sent for this step.
            var step = await Step<TaskCommandNumber>(ShelfTask, ShelfLocation, 10109);
            ((TaskCommandNumberPresentationModel)step.BaseModel).IsPesel = isPesel;
            // Created after the step loads, so only messages caused by this answer are counted.
            var errors = new Published<ShowSidebarMvxMessage>();
            var moves = new Published<NextCommandMvxMessage>();

            step.Answer = answer;
            // Executing NextCommand is what validates a number. An accepted answer completes the
            // step and publishes one NextCommandMvxMessage for it; a refused one publishes a
            // sidebar error instead.
            step.NextCommand.Execute(null);

            Assert.Equal(accepted, step.IsCompleted);
            Assert.Equal(accepted ? 1 : 0, moves.Messages.Count(m => m.CurrentTaskCommand == step));
            var expectedError = isPesel ? UserInterface.CApp_WrongPesel : UserInterface.Number_OutOfBounds;
            // Exactly one error per refusal, and its text depends on the mode: the PESEL message
            // when IsPesel is set, the out-of-bounds one otherwise.
            Assert.Equal(accepted ? new string[0] : new[] { expectedError }, errors.Messages.Select(m => m.SidebarPresentationData.Message));
        }

        /// <summary>
        /// Regular needs any non-empty text, and OnlyFirstname refuses a name with a space.
        /// Document accepts "ABC12345" but refuses the lower-case "abc12345" and the shorter
        /// "AB1234".
        /// </summary>
        [Theory]
        [InlineData(OpenAnswerValidationType.Regular, "Dobrze", true)]
        [InlineData(OpenAnswerValidationType.Regular, "", false)]
        [InlineData(OpenAnswerValidationType.OnlyFirstname, "Łukasz", true)]
        [InlineData(OpenAnswerValidationType.OnlyFirstname, "Jan Kowalski", false)]
        [InlineData(OpenAnswerValidationType.Document, "ABC12345", true)]
        [InlineData(OpenAnswerValidationType.Document, "abc12345", false)]
        [InlineData(OpenAnswerValidationType.Document, "AB1234", false)]
        public async Task OpenAnswerIsCheckedByItsValidationType(OpenAnswerValidationType validation, string answer, bool accepted)
        {
            var step = await Step<TaskCommandOpenAnswer>(ShelfTask, ShelfLocation, 10110);
            ((TaskCommandOpenAnswerPresentationModel)step.BaseModel).ValidationType = validation;
            var errors = new Published<ShowSidebarMvxMessage>();
            var moves = new Published<NextCommandMvxMessage>();

            step.Answer = answer;

            // The open answer is checked as it is typed, without NextCommand, so the test polls
            // until IsCompleted and IsAnswerEmpty reach the expected values.
            Assert.True(await Eventually(() => step.IsCompleted == accepted && step.IsAnswerEmpty == (answer.Length == 0)),
                "the typed answer was not checked");
            step.NextCommand.Execute(null);
            Assert.Equal(accepted ? 1 : 0, moves.Messages.Count(m => m.CurrentTaskCommand == step));
            // A refused open answer reports the generic invalid-fields message, whatever its
            // validation type.
            Assert.Equal(accepted ? new string[0] : new[] { UserInterface.Fields_are_not_valid },
                errors.Messages.Select(m => m.SidebarPresentationData.Message));
        }

        /// <summary>
        /// Typed digits fill the price mask from the right with two decimals and the culture's
        /// separator. For example, "1250" under pl-PL becomes "0012,50". With "12345678", the
        /// eighth digit is dropped, giving "12345.67". "000" leaves the price empty and the step
        /// not completed.
        /// </summary>
        [Theory]
        [InlineData("en-US", "", "", false)]
        [InlineData("en-US", "000", "", false)]
        [InlineData("en-US", "007", "0000.07", true)]
        [InlineData("pl-PL", "1250", "0012,50", true)]
        [InlineData("en-US", "12345678", "12345.67", true)]
        public async Task PriceIsTheTypedDigitsSetInThePriceMask(string culture, string input, string price, bool completed)
        {
            var step = await Step<TaskCommandPrice>(ShelfTask, ShelfLocation, 10107);
            var previous = CultureInfo.CurrentCulture;
            // The culture is changed only around the Input assignment, yet Price is read after it
            // is restored and still carries the separator of the culture used, so the text is
            // fixed when Input is set.
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            try
            {
                step.Input = input;
            }
            finally
            {
                // Restored in finally so a throwing setter cannot leave the thread culture changed
                // for later tests.
                CultureInfo.CurrentCulture = previous;
            }

            Assert.Equal(price, step.Price);
            Assert.Equal(price, step.Response());
            Assert.Equal(completed, step.IsCompleted);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task YesAndNoExcludeEachOtherAndAnAnswerWithoutACommentMovesOn(bool hasAdditionalComment)
        {
            // Run once without and once with an additional comment, which decides whether an
            // answer moves on by itself.
            var step = await Step<TaskCommandBool>(ShelfTask, ShelfLocation, 10102);
            step.HasAdditionalComment = hasAdditionalComment;
            var moves = new Published<NextCommandMvxMessage>();

            step.YesSelected = true;
            Assert.True(step.IsCompleted);
            Assert.Equal("1", step.Response());

            // Selecting No clears Yes, and the response switches from "1" to "2".
            step.NoSelected = true;
            Assert.False(step.YesSelected);
            Assert.True(step.IsCompleted);
            Assert.Equal("2", step.Response());

            // Polled for 1500 ms. With HasAdditionalComment set, no NextCommandMvxMessage may
            // appear in that window, so that row expects false.
            Assert.Equal(!hasAdditionalComment, await Eventually(() => moves.Messages.Any(m => m.CurrentTaskCommand == step), 1500));

            // Clearing the only selected answer makes the step incomplete again, with an empty
            // response.
            step.NoSelected = false;
            Assert.False(step.IsCompleted);
            Assert.Equal(string.Empty, step.Response());
        }

        [Fact]
        public async Task CountOffersFiveAboveItsMinimumAndGrowsOrShrinksOneAtATime()
        {
            // Options start from the minimum, 0, and run five above it.
            var step = await Step<TaskCommandCount>(ShelfTask, ShelfLocation, 10108);

            Assert.Equal(new[] { "0", "1", "2", "3", "4", "5" }, step.Options.Select(o => o.Text));
            Assert.False(step.IsCompleted);

            // AddCountCommand appends one more option, giving "6" and seven options in all.
            step.AddCountCommand.Execute(null);
            Assert.Equal("6", step.Options.Last().Text);
            Assert.Equal(7, step.Options.Count);

            // Ten removals, more than the options above the minimum, stop at the single "0", so
            // removal never drops below the minimum.
            for (var i = 0; i < 10; i++)
            {
                step.RemoveCountCommand.Execute(null);
            }

            Assert.Equal(new[] { "0" }, step.Options.Select(o => o.Text));

            // Picking an option completes the step, even when that option is the minimum.
            step.CountSelectedCommand.Execute(step.Options[0]);
            Assert.True(step.IsCompleted);
        }

        [Theory]
        [InlineData(false, false, "500", false)]
        [InlineData(true, true, "", true)]
        public async Task AForbiddenStepCountsAsDoneAndSendsAnEmptyAnswer(bool forbidden, bool done, string sentAnswer, bool sentForbidden)
        {
            var step = await Step<TaskCommandNumber>(ShelfTask, ShelfLocation, 10109);
            // Marked required with "500" typed, so only IsForbidden changes between the rows.
            step.IsRequired = true;
            step.Answer = "500";

            step.IsForbidden = forbidden;

            // A forbidden step counts as done although it is required. The typed "500" alone,
            // without NextCommand, leaves it not done.
            Assert.Equal(done, step.IsCompletedOrNotRequired);
            // The result has a single answer for this step. When the step is forbidden, that
            // answer is empty and flagged ExecutionForbidden; otherwise it carries the typed text.
            var answer = step.ToTaskCommandResult(Warsaw).Answers.Single();
            Assert.Equal(10109, answer.CommandId);
            Assert.Equal(sentAnswer, answer.Answer);
            Assert.Equal(sentForbidden, answer.ExecutionForbidden);
        }

        [Theory]
        [InlineData(false, null, false, false)]
        [InlineData(true, null, false, false)]
        [InlineData(true, "30", false, true)]
        [InlineData(true, "500", false, false)]
        [InlineData(false, "30", false, false)]
        [InlineData(true, null, true, true)]
        public async Task AGroupIsCompleteWhenEachRequiredSubStepIsAnsweredOrForbidden(bool yes, string minutes, bool minutesForbidden, bool complete)
        {
            // The group step of the survey task holds one yes/no sub-step and one number sub-step,
            // each made required below.
            var group = await Step<TaskCommandGroup>(SurveyTask, SurveyLocation, 10312);
            foreach (var subStep in group.SubtasksCollection)
            {
                subStep.IsRequired = true;
            }

            // The group is complete only with Yes chosen and the minutes either accepted or
            // forbidden. "30" passes, "500" fails, and No with "30" fails.
            group.SubtasksCollection.OfType<TaskCommandBool>().Single().YesSelected = yes;
            var number = group.SubtasksCollection.OfType<TaskCommandNumber>().Single();
            number.Answer = minutes;
            number.IsForbidden = minutesForbidden;

            Assert.Equal(complete, group.IsCompleted);
        }

        [Theory]
        [InlineData(null, 10104)]
        [InlineData(10103, 10104)]
        [InlineData(10107, 10107)]
        public async Task StepsFollowTheirNextRelationUnlessTheChosenOptionLeadsElsewhere(int? optionLeadsTo, int opened)
        {
            var task = await OpenTask(ShelfTask);
            var all = new[] { 10102, 10103, 10104, 10105, 10106, 10107, 10108, 10109, 10110, 10111, 10112 };
            // Before any answer, the path lists every step of the task in order.
            Assert.Equal(all, task.CurrentPath.Select(s => s.CommandId));

            var radio = (TaskCommandRadio)task.CurrentPath.Single(s => s.CommandId == 10103);
            // The second option of radio 10103 is pointed at another step. With 10107, the path
            // becomes 10102, 10103 and then 10107 to 10112, and 10107 opens. With null, or with
            // the radio's own id 10103, the path is unchanged and 10104 opens.
            radio.Options[1].AssignedCommandId = optionLeadsTo;
            radio.OptionSelectedCommand.Execute(radio.Options[1]);
            radio.ProceedCommand.Execute(null);

            var expected = all.Where(id => id <= 10103 || id >= opened).ToList();
            Assert.True(await Eventually(() => task.CurrentPath.Select(s => s.CommandId).SequenceEqual(expected)), "the path did not follow the option");
            // Only one step may be expanded, and it must be the step the option led to.
            Assert.True(await Eventually(() => task.CurrentPath.SingleOrDefault(s => s.IsExpanded)?.CommandId == opened), "the next step did not open");
        }

        [Theory]
        [InlineData(true, false, false)]
        [InlineData(true, true, true)]
        [InlineData(false, false, true)]
        public async Task MandatoryOrderRefusesAStepWhileAnEarlierOneIsNotDone(bool mandatory, bool earlierDone, bool opened)
        {
            var task = await OpenTask(ShelfTask);
            // The flag is set on the task after the screen opened it, so only the tap below is
            // affected.
            task.CurrentTask.MandatoryCommandsOrder = mandatory;
            // Marks each step before 10104 on the path, here 10102 and 10103, as done or not done.
            foreach (var earlier in task.CurrentPath.TakeWhile(s => s.CommandId != 10104))
            {
                earlier.IsCompleted = earlierDone;
            }

            var errors = new Published<ShowSidebarMvxMessage>();
            var checkbox = task.CurrentPath.Single(s => s.CommandId == 10104);
            // Builds the command that the task screen runs when a step is tapped, and runs it for
            // step 10104.
            new InfoItemSelectedCommandBuilder<AgentTaskLight>(task).BuildCommand().Execute(checkbox);

            // A refused tap leaves the step collapsed and shows the mandatory-order error. An
            // opening is polled for up to 500 ms.
            Assert.Equal(opened, await Eventually(() => checkbox.IsExpanded, 500));
            Assert.Equal(opened ? new string[0] : new[] { UserInterface.Mandatory_Order_Error },
                errors.Messages.Select(m => m.SidebarPresentationData.Message));
        }

        [Theory]
        [InlineData(2024, 12, 30, false)]
        [InlineData(2025, 1, 2, true)]
        [InlineData(2030, 6, 1, true)]
        [InlineData(2031, 1, 2, false)]
        public async Task APickedDateOutsideTheStepsRangeIsRefusedAndLeavesTheStepUnanswered(int year, int month, int day, bool accepted)
        {
            var step = await Step<TaskCommandDate>(ShelfTask, ShelfLocation, 10111);
            // Initialized as the screen initializes it, before the picked date arrives.
            step.CommandsInitialized();
            var errors = new Published<ShowSidebarMvxMessage>();

            // The picked date arrives as a DateSelectedMessage tagged with the step's id as text,
            // the way the picker reports a date.
            Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new DateSelectedMessage(this, new DateTime(year, month, day), "10111"));

            Assert.Equal(accepted, step.IsCompleted);
            // A refused date leaves SelectedDate at default(DateTime) rather than the picked
            // value.
            Assert.Equal(accepted ? new DateTime(year, month, day) : default, step.SelectedDate);
            Assert.Equal(accepted ? new string[0] : new[] { UserInterface.TaskCommandDate_OutOfRange },
                errors.Messages.Select(m => m.SidebarPresentationData.Message));
        }

        /// <summary>
        /// Both amount bounds are inclusive: 100 and 5000 complete the refund step, while 99 and
        /// 5001 do not.
        /// </summary>
        [Theory]
        [InlineData("99", false)]
        [InlineData("100", true)]
        [InlineData("5000", true)]
        [InlineData("5001", false)]
        public async Task ARefundIsCompleteOnlyWithinItsAmountBounds(string input, bool completed)
        {
            var step = await Step<TaskCommandRefund>(AuditTask, AuditLocation, 12016);
            var previous = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                step.Input = input;
            }
            finally
            {
                CultureInfo.CurrentCulture = previous;
            }

            Assert.Equal(completed, step.IsCompleted);
        }

        [Theory]
        [InlineData("1", true)]
        [InlineData("2", false)]
        public void AStoredYesOrNoAnswerIsRestoredAsItWasGiven(string answer, bool yes)
        {
            // Rebuilds a yes/no model from a stored answer, with options whose BackendIds are 1
            // and 2.
            var model = new TaskCommandBoolPresentationModel { Answer = answer };
            model.Options.Add(new SelectableOption("Tak") { BackendId = 1 });
            model.Options.Add(new SelectableOption("Nie") { BackendId = 2 });

            // Initialized turns the stored "1" into Yes or "2" into No, and leaves Answer as it
            // was.
            model.Initialized();

            Assert.Equal(yes, model.YesSelected);
            Assert.Equal(!yes, model.NoSelected);
            Assert.Equal(answer, model.Answer);
        }

        [Theory]
        [InlineData(5f, false)]
        [InlineData(2f, true)]
        public async Task AFuelPriceWithoutARangeOfItsOwnIsCheckedAgainstTheStepsRange(float price, bool error)
        {
            var step = await Step<TaskCommandRtr>(FuelTask, FuelLocation, 14002);
            // With editing off, each fuel row without a range of its own is checked against the
            // step's range. A price of 2 is flagged, 5 is not.
            step.IsRTREditable = false;
            // One row per gasoline the step lists, added to PetrolPrices before any price is set.
            var rows = step.Gasolines.Select(g => new PetrolPrice { Item = new FuelItem { FuelName = g.FuelName } }).ToList();
            step.PetrolPrices.AddRange(rows);

            rows.ForEach(row => row.Price = price);

            Assert.All(rows, row => Assert.Equal(error, row.HasError));
        }

        [Fact]
        public void AnEanItemsPriceWithoutACurrencyIsInPln()
        {
            var price = new TaskCommandPrice();
            price.InitBase(new TaskCommandPricePresentationModel());
            var screen = Mvx.IoCProvider.IoCConstruct<EanTasksViewModel>();

            // Preparing the EAN screen with an item whose extra tasks include a price step that
            // has no currency gives that step "PLN".
            screen.Prepare(new EanListItem { ProductName = "Sok", AdditionalTasks = new MvvmCross.ViewModels.MvxObservableCollection<TaskCommand> { price } });

            Assert.Equal("PLN", price.Currency);
        }

        /// <summary>
        /// A failed load fails the test with the service's error text. A missing command id makes
        /// Single throw, and a step of another type makes the cast throw.
        /// </summary>
        private static async Task<TStep> Step<TStep>(int taskId, int locationId, int commandId) where TStep : TaskCommand
        {
            await LogIn("agent", "Agent123!");
            var steps = await Mvx.IoCProvider.Resolve<ICommandsService>().GetAgentTaskCommands(taskId, locationId, Warsaw, default);
            Assert.True(steps.IsSuccess, steps.FormattedErrorMessages);
            return (TStep)steps.Results.Single(s => s.CommandId == commandId);
        }

        /// <summary>
        /// The task's screen as the map opens it: prepared with the listed task, then shown.
        /// </summary>
        private static async Task<AgentTaskInfoViewModel> OpenTask(int taskId)
        {
            await LogIn("agent", "Agent123!");
            var listed = await Mvx.IoCProvider.Resolve<ITasksService>().GetTasks(Warsaw, default);
            var screen = Mvx.IoCProvider.Resolve<AgentTaskInfoViewModel>();
            // The screen gets the task model as the task list returns it, the way the map opens a
            // task. Resumed then starts loading the task's steps, which the poll waits for.
            screen.Prepare(listed.Results.Tasks.Single(t => t.Id == taskId));
            screen.Resumed();
            Assert.True(await Eventually(() => screen.CurrentPath.Any()), "the task's steps did not load");
            return screen;
        }
    }
}
