using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Networking.Models.Requests.Authentication;
using Xunit;

namespace LorviNo.Tests
{
    /// <summary>
    /// The rules the jobs rest on, through LorviNo.Core's own services and REST service, against the
    /// back-end stand-in.
    /// </summary>
    public class BackendRulesTests : IClassFixture<BackendServer>
    {
        private const string AgentPhone = "48601100200";
        private static readonly Geolocation Warsaw = new Geolocation(52.2297, 21.0122);
        private readonly BackendServer _server;

        public BackendRulesTests(BackendServer server)
        {
            _server = server;
            CoreApp.Start();
        }

        [Theory]
        [InlineData("agent@lorvino.test")]
        [InlineData("anna.nowak+field@lorvino.pl")]
        public void AnAddressWithALongEndingOrAPlusIsValidForLogInSignUpAndTheChange(string address)
        {
            Assert.True(Mvx.IoCProvider.Resolve<LoginUsingEmailViewModel>().IsValid(address));
            Assert.True(Mvx.IoCProvider.Resolve<SignUpUsingEmailViewModel>().IsValid(address));
            Assert.True(Mvx.IoCProvider.Resolve<ChangeEmailViewModel>().IsValid(address));
        }

        [Fact]
        public async Task ATrainingThatCannotBeLoadedIsAFailureAndNotAnEmptyTraining()
        {
            await LogIn("agent", "Agent123!");
            var trainings = Mvx.IoCProvider.Resolve<ITrainingsService>();

            Assert.False((await trainings.GetTrainingContent(999999)).IsSuccess);
            Assert.False((await trainings.GetTrainingTest(999999)).IsSuccess);
        }

        [Fact]
        public async Task PhoneLogInRefusesAWrongCodeAndSavesTheTokenOfTheRightOne()
        {
            var authentication = Mvx.IoCProvider.Resolve<IAuthenticationService>();

            Assert.True((await authentication.LoginPhone(AgentPhone)).IsSuccess);
            var code = _server.LastSmsCode(AgentPhone);
            var wrongCode = ((int.Parse(code) + 1) % 10000).ToString("0000");

            var refused = await authentication.ConfirmPin(wrongCode, AgentPhone);
            Assert.False(refused.IsSuccess);
            Assert.Equal(UserInterface.Corona_PinDenied, refused.FormattedErrorMessages);

            var accepted = await authentication.ConfirmPin(code, AgentPhone);
            Assert.True(accepted.IsSuccess);
            Assert.Equal(accepted.Results.AccessToken, LorviNo.Networking.Helpers.Settings.Authorization.AccessToken);
        }

        [Fact]
        public async Task ReservingChangesTheTaskStateOnTheServer()
        {
            await LogIn("agent", "Agent123!");
            var tasks = Mvx.IoCProvider.Resolve<ITasksService>();

            var listed = await tasks.GetTasks(Warsaw, default);
            var task = listed.Results.Tasks.Single(t => t.Id == 101);
            Assert.Equal(TaskState.ReservationAvailable, task.TaskState);

            Assert.True((await tasks.ReserveTask(task.Id, task.Geolocation.First().Id, Warsaw)).IsSuccess);

            var relisted = await tasks.GetTasks(Warsaw, default);
            Assert.NotEqual(TaskState.ReservationAvailable, relisted.Results.Tasks.Single(t => t.Id == 101).TaskState);
            Assert.False((await tasks.ReserveTask(task.Id, task.Geolocation.First().Id, Warsaw)).IsSuccess);
        }

        [Fact]
        public async Task AFinishedTaskCreditsTheWallet()
        {
            await LogIn("worker", "Worker123!");
            var tasks = Mvx.IoCProvider.Resolve<ITasksService>();
            var commands = Mvx.IoCProvider.Resolve<ICommandsService>();
            var wallet = Mvx.IoCProvider.Resolve<IWalletService>();
            var balance = (await wallet.GetTransactions()).Results.Balance;
            const int taskId = 107, locationId = 1008;

            Assert.True((await tasks.StartTask(LorviNo.Networking.Helpers.Settings.Authorization.User.Id, taskId, locationId, Warsaw)).IsSuccess);
            var steps = (await commands.GetAgentTaskCommands(taskId, locationId, Warsaw, default)).Results;
            var question = steps.OfType<TaskCommandBool>().Single();
            question.YesSelected = true;
            Assert.True((await commands.AnswerCommand(question)).IsSuccess);
            Assert.True((await tasks.MarkAsFinished(taskId, steps.Select(s => s.CommandId).ToList(), locationId, Warsaw)).IsSuccess);

            Assert.Equal(balance + 8.0, (await wallet.GetTransactions()).Results.Balance, 2);
        }

        [Fact]
        public async Task ARefreshedTokenIsTheOneTheNextRefreshSends()
        {
            await LogIn("agent", "Agent123!");
            var authentication = Mvx.IoCProvider.Resolve<IAuthenticationService>();

            var first = await authentication.RefreshToken();
            Assert.True(first.IsSuccess, first.FormattedErrorMessages);
            var second = await authentication.RefreshToken();
            Assert.True(second.IsSuccess, second.FormattedErrorMessages);
        }

        private static async Task LogIn(string login, string password)
        {
            var response = await Mvx.IoCProvider.Resolve<IAuthenticationService>().GetToken(login, password, AuthType.Standard);
            Assert.True(response.IsSuccess, response.FormattedErrorMessages);
        }
    }
}
