using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.Services.Tasks;
using LorviNo.Networking.Models.Requests.Authentication;
using LorviNo.Networking.Models.Requests.Rate;
using Xunit;

namespace LorviNo.Tests
{
    /// <summary>
    /// Jobs 15 and 17 to 19 (fuel prices by OCR, photos, drawing, rating photos), from the app's
    /// start on the launcher's host, against the back-end stand-in. The agent does the steps of
    /// tasks that the seed keeps reserved for him; the host hands the app a picture made at run time
    /// and moves a finger over the screen.
    /// </summary>
    public class MediaJobsTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public MediaJobsTests(BackendServer server)
        {
            _server = server;
        }

        [Fact]
        public void Job15_TheOcrScreenShowsTheEnginesLicenceRefusal()
        {
            var app = TaskJobs.LogIn(_server, "601100200");
            TaskJobs.Open(app, "Ceny paliw");
            Assert.Contains("#commandTitle \"Ceny z pylonu\"", (string) app.Screen());
            app.Tap("backButton");
            TaskJobs.Open(app, "Ceny paliw – Orlen");
            MediaJobs.StartAt(app, "rtrScanButton");

            app.Tap("rtrScanButton");
            var screen = (string) app.Screen();
            Assert.StartsWith("activity: RTRActivity", screen);
            Assert.Contains("License not valid.", screen);
        }

        [Fact]
        public void Job17_APhotoFromTheHostsCameraIsAttachedToItsStepAndReachesTheServer()
        {
            var app = TaskJobs.LogIn(_server, "601100200");
            TaskJobs.Open(app, "Zdjęcie witryny");
            MediaJobs.StartAt(app, "takePhotoButton");

            app.Tap("takePhotoButton");
            app.Photo();
            Assert.Equal(UserInterface.TaskInfoButton_AnotherPhoto, (string) app.Text("takePhotoButton"));
            app.Tap("proceedButton");
            MediaJobs.WaitFor(app, $"#commandAnswer \"[\"{_server.Url}/api/");
        }

        [Fact]
        public void Job18_ADrawingIsSavedAttachedToItsStepAndReachesTheServer()
        {
            var app = TaskJobs.LogIn(_server, "601100200");
            TaskJobs.Open(app, "Plan sklepu");
            MediaJobs.StartAt(app, "drawButton");

            app.Tap("drawButton");
            Assert.StartsWith("activity: DrawingActivity", (string) app.Screen());
            app.Swipe("canvas", 100f, 100f, 400f, 300f);
            app.Tap("acceptButton");
            MediaJobs.WaitFor(app, $"#drawButton \"{UserInterface.Drawing_Repeat}\"");
            app.Tap("proceedButton");
            MediaJobs.WaitFor(app, $"#commandAnswer \"[\"{_server.Url}/api/");
        }

        [Fact]
        public void Job19_ARatingIsSentToTheServerAndTheRatePopupsShow()
        {
            var app = TaskJobs.LogIn(_server, "601100200");
            app.Tap("listButton");
            MediaJobs.WaitFor(app, "#view_task_text \"Zdjęcia do oceny\"");
            app.Pick("recycler_view", MediaJobs.ListPosition(app, "#view_task_text \"Zdjęcia do oceny\""));
            app.Pick("recycler_view", MediaJobs.ListPosition(app, "#taskTitle \"Ekspozycja napojów\""));
            MediaJobs.WaitFor(app, "#infoText \"Lewiatan, Jan Kowalski,");
            app.Tap("drawButton");
            Assert.DoesNotContain("#drawingControls (gone)", (string) app.Screen());
            app.Tap("drawButton");

            app.Swipe("root", 100f, 300f, 500f, 300f);
            MediaJobs.WaitFor(app, "#infoText \"\"");
            app.Back();
            Assert.True(app.WaitFor((Func<bool>) (() =>
            {
                var list = (string) app.Screen();
                return list.Contains("#view_task_text \"W pobliżu\"") && !list.Contains("Zdjęcia do oceny");
            })));
            app.Settle();
            Assert.DoesNotContain("Zdjęcia do oceny", (string) app.Screen());

            app.Show("HelpMenuViewModel");
            app.Pick("helpRecycler", 0);
            app.Tap("goodReviewButton");
            Assert.Contains("fragment: GoodRateAnimationFragment", (string) app.Screen());
        }
    }

    /// <summary>
    /// The rules that rating photos rests on, through LorviNo.Core's task service against the back-end
    /// stand-in: the agent is offered his worker's photo, a rejection needs a comment, and an undone
    /// rating offers the photo again.
    /// </summary>
    public class MediaRulesTests : IClassFixture<BackendServer>
    {
        public MediaRulesTests(BackendServer server)
        {
            CoreApp.Start();
        }

        [Fact]
        public async Task ARejectionNeedsACommentAndAnUndoneRatingOffersThePhotoAgain()
        {
            var login = await Mvx.IoCProvider.Resolve<IAuthenticationService>().GetToken("agent", "Agent123!", AuthType.Standard);
            Assert.True(login.IsSuccess, login.FormattedErrorMessages);
            var tasks = Mvx.IoCProvider.Resolve<ITasksService>();

            var photo = Assert.Single((await tasks.GetPhotosToRateAsync(106)).Results);
            Assert.Equal("worker", photo.AgentLogin);

            Assert.False((await tasks.RatePhoto(new RatePhotoRequest { AnswerID = photo.PhotoID, IsAccepted = false })).IsSuccess);
            Assert.True((await tasks.RatePhoto(new RatePhotoRequest { AnswerID = photo.PhotoID, IsAccepted = false, Comment = "Nieostre" })).IsSuccess);
            Assert.Empty((await tasks.GetPhotosToRateAsync(106)).Results);

            Assert.True((await tasks.UndoRatePhoto(photo.PhotoID)).IsSuccess);
            Assert.Single((await tasks.GetPhotosToRateAsync(106)).Results);
        }
    }

    internal static class MediaJobs
    {
        /// <summary>
        /// Starts the open task and goes on to its first step, whose button is named: the go-to step
        /// ahead of it opens first when the start has not settled yet, and only goes on.
        /// </summary>
        public static void StartAt(dynamic app, string stepButton)
        {
            app.Tap("startTaskButton");
            WaitFor(app, "#proceedButton ");
            if (!((string) app.Screen()).Contains($"#{stepButton} "))
            {
                app.Tap("proceedButton");
            }
            WaitFor(app, $"#{stepButton} ");
        }

        public static void WaitFor(dynamic app, string text)
        {
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains(text))), $"The screen never showed {text}");
        }

        /// <summary>The position in the task list of the row (a section or a task) that shows the text.</summary>
        public static int ListPosition(dynamic app, string text)
        {
            var lines = ((string) app.Screen()).Split('\n').SkipWhile(line => !line.Contains("#recycler_view")).ToList();
            var row = new string(' ', lines[0].TakeWhile(c => c == ' ').Count() + 2);
            var position = -1;
            foreach (var line in lines.Skip(1).TakeWhile(line => line.StartsWith(row)))
            {
                if (line[row.Length] != ' ')
                {
                    position++;
                }
                if (line.Contains(text))
                {
                    return position;
                }
            }
            throw new InvalidOperationException($"No row of the list shows {text}");
        }
    }
}
