/*
 * Checks the app's first screens as a fresh process goes through them: the permission screens, the
 * language choice, the phone log-in and a restart. AppProcess.Start begins each run, optionally
 * with a permission name. Accept ticks a screen's checkbox and taps next, and Onboard calls it
 * three times to reach the language screen. For the SMS code, NewSmsCode runs the action that
 * sends the request and returns the code the server issued.
 */
using System;
using LorviNo.Core.Resources;
using Xunit;

namespace LorviNo.Tests
{
    /// <summary>
    /// Jobs 1 to 4, from the app's start on the launcher's host, against the back-end stand-in.
    /// </summary>
    public class StartJobsTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public StartJobsTests(BackendServer server)
        {
            _server = server;
        }

        [Fact]
        public void Job1_AFreshStartOpensThePermissionsScreenAndARestartAfterLogInTheMainScreen()
        {
            // The callback checks the first screen of the fresh start during the log-in. After the
            // log-in, a restart must go straight to the main screen.
            WalletJobs.LogIn(_server, "601100200", app => Assert.StartsWith("activity: CoronaBeforeAllPermissionsActivity", (string) app.Screen()));

            Assert.StartsWith("activity: MainActivity", (string) AppProcess.Restart().Screen());
        }

        [Fact]
        public void Job2_EachScreenAsksItsPermissionsAndADenialKeepsTheUserThere()
        {
            // Started with the location permission named. The second Accept, on the location
            // screen, leaves the app there and the screen records the denied request.
            var app = AppProcess.Start("Location");
            Accept(app);

            Assert.StartsWith("activity: CoronaBeforeLocationPermissionsActivity", (string) app.Screen());
            Accept(app);

            var screen = (string) app.Screen();
            Assert.StartsWith("activity: CoronaBeforeLocationPermissionsActivity", screen);
            Assert.Contains("permission asked: Location: denied", screen);
            // The dialog's negative button reads "OK": it keeps the user there; its settings button opens them.
            app.Answer("OK");
            Assert.DoesNotContain("opened outside the app", (string) app.Screen());
            app.Tap("nextButton");
            // Answering with the settings button is what opens the app's details settings outside
            // the app; the earlier "OK" must not.
            app.Answer(UserInterface.Corona_Dialog_Settings);
            Assert.Contains("opened outside the app: android.settings.APPLICATION_DETAILS_SETTINGS package:lorvino.droid", (string) app.Screen());
        }

        [Fact]
        public void Job3_TheChosenLanguageIsSavedAndTheTextsComeFromItsStrings()
        {
            var app = AppProcess.Start();
            Onboard(app);

            app.Tap("vietnamese");
            app.Tap("nextButton");

            var screen = (string) app.Screen();
            Assert.StartsWith("activity: CoronaInstructionsActivity", screen);
            // Texts of the chosen language carry the "(vi) " mark, and the default resource text
            // for the next button must be absent.
            Assert.Contains("\"(vi) ", screen);
            Assert.DoesNotContain($"\"{UserInterface.Corona_Next}\"", screen);

            // Logged in and started again straight into the main screen, its menu keeps that language.
            app.Tap("nextButton");
            app.Type("number", "601100200");
            // NewSmsCode taps send itself and returns the issued code, which goes into the same
            // number field.
            app.Type("number", _server.NewSmsCode("48601100200", () => app.Tap("sendButton")));
            app.Tap("confirmButton");
            app.WaitFor((Func<bool>) (() => ((string) app.Screen()).StartsWith("activity: MainActivity")));
            // The restart must keep the language, so the menu items still carry the mark.
            var main = AppProcess.Restart();
            main.Tap("menuButton");
            Assert.Contains("#menuItemName \"(vi) ", (string) main.Screen());
        }

        [Fact]
        public void Job4_PhoneLogInRefusesAWrongNumberAndCodeAndTheRightOnesOpenTheMainScreen()
        {
            var app = AppProcess.Start();
            Onboard(app);
            app.Tap("english");
            app.Tap("nextButton");
            app.Tap("nextButton");

            // A two-digit number is refused with the sidebar message, and the app stays on the
            // number screen.
            app.Type("number", "12");
            app.Tap("sendButton");
            Assert.Equal(UserInterface.RemindPassword_EnterPhoneNumberAgain, (string) app.Text("sidebarMessage"));

            app.Type("number", "601100200");
            var code = _server.NewSmsCode("48601100200", () => app.Tap("sendButton"));
            Assert.StartsWith("activity: CoronaConfirmCodeActivity", (string) app.Screen());

            // Builds a code that is surely wrong: the real one plus one, wrapped at 10000 and
            // padded to four digits. For example "0420" becomes "0421" and "9999" becomes "0000".
            app.Type("number", ((int.Parse(code) + 1) % 10000).ToString("0000"));
            app.Tap("confirmButton");
            Assert.Equal(UserInterface.Corona_PinDenied, (string) app.Text("sidebarMessage"));

            app.Type("number", code);
            app.Tap("confirmButton");
            // Passes the screen as the failure message, so a missed main screen shows where the
            // app stopped.
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).StartsWith("activity: MainActivity"))), (string) app.Screen());
        }

        private static void Accept(dynamic app)
        {
            app.Tap("checkbox");
            app.Tap("nextButton");
        }

        /// <summary>Through the three permission screens, all allowed, to the language screen.</summary>
        private static void Onboard(dynamic app)
        {
            // Each of the three calls passes one permission screen, and the language screen must
            // follow.
            Accept(app);
            Accept(app);
            Accept(app);
            Assert.StartsWith("activity: CoronaChangeLanguageActivity", (string) app.Screen());
        }
    }
}
