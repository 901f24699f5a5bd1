using System;
using System.IO;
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
        public void Debug()
        {
            var err = new StreamWriter("/tmp/j9/debugerr.txt") { AutoFlush = true };
            Console.SetError(err);
            var app = TaskJobs.LogIn(_server, "601100200");
            System.Threading.Thread.Sleep(3000);
            app.Pick("tasksPanelRecyclerView", 3);
            System.Threading.Thread.Sleep(2000);
            app.Settle();
            var ctx = System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(((object) app).GetType().Assembly);
            var mvx = ctx.Assemblies.First(a => a.GetName().Name == "MvvmCross").GetType("MvvmCross.Mvx");
            dynamic ioc = mvx.GetProperty("IoCProvider").GetValue(null);
            var svcType = ctx.Assemblies.First(a => a.GetName().Name == "LorviNo.Core").GetTypes().First(t => t.Name == "ICommandsService");
            object svc = ioc.Resolve(svcType);
            var m = svcType.GetMethod("GetAgentTaskCommands");
            var outp = "";
            foreach (var (tid, lid) in new[] { (101, 1001), (102, 1003), (103, 1004), (104, 1006), (105, 1005), (107, 1008) })
            {
                dynamic task = m.Invoke(svc, new object[] { tid, lid, null, System.Threading.CancellationToken.None });
                dynamic resp = task.Result;
                outp += tid + " success " + resp.IsSuccess + " count " + resp.Results.Count + " err " + resp.FormattedErrorMessages + "\n";
            }
            File.WriteAllText("/tmp/j9/debugex.txt", outp);
            File.WriteAllText("/tmp/j9/debug1.txt", (string) app.Screen());
        }
    }

    internal static class TaskJobs
    {
        /// <summary>
        /// A fresh start with the phone in the centre of Warsaw, through the onboarding and the phone
        /// log-in of a seeded user (number without its prefix), to the main screen.
        /// </summary>
        public static dynamic LogIn(BackendServer server, string phone)
        {
            var app = AppProcess.Start();
            app.Locate(52.2297, 21.0122);
            for (var i = 0; i < 3; i++)
            {
                app.Tap("checkbox");
                app.Tap("nextButton");
            }
            app.Tap("english");
            app.Tap("nextButton");
            app.Tap("nextButton");
            app.Type("number", phone);
            app.Tap("sendButton");
            app.Type("number", server.LastSmsCode("48" + phone));
            app.Tap("confirmButton");
            Assert.StartsWith("activity: MainActivity", (string) app.Screen());
            return app;
        }
    }
}
