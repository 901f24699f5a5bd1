/*
 * Each test drives a freshly started app process through a dynamic handle and the back-end fixture
 * that the class's tests share. StartAt opens the named activity and waits until the screen dump
 * begins with "activity: " and that name. The tests then type into fields, tap views and check the
 * result in one of two ways. AssertSidebar polls the sidebar's text for a resource message, and
 * AssertReaches polls the dump for an activity. Both poll through the handle's WaitFor, so slow
 * screens pass without fixed sleeps.
 */
using System;
using LorviNo.Core.Resources;
using Xunit;

namespace LorviNo.Tests
{
    /// <summary>
    /// Jobs 5 to 9: the log-in, sign-up, password and start-guide screens, on the launcher's host
    /// against the back-end stand-in. With the app's settings (InstanceConfig: no start screen, no
    /// simple start screen, no SMS, no password reset, a menu of Profile alone) the app's own
    /// navigation never opens them, so each test opens its screen as an explicit intent would,
    /// at the nearest point the code offers (the screen that MultiAccount's add account or the
    /// start screen leads to).
    /// </summary>
    public class LoginJobsTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public LoginJobsTests(BackendServer server)
        {
            _server = server;
        }

        [Fact]
        public void Job5_EmailLogInRefusesAWrongPasswordAndTheRightOneOpensTheMainScreen()
        {
            var app = LoginJobs.StartAt("LoginUsingEmailActivity");
            app.Type("editTextEmail", "agent");
            app.Tap("nextButton");
            // The cast gives the dynamic dump a static string type, so the assertion's overload is
            // bound at compile time.
            Assert.StartsWith("activity: TypeInPasswordActivity", (string) app.Screen());

            app.Type("editText", "Wrong123!");
            app.Tap("loginButton");
            LoginJobs.AssertSidebar(app, UserInterface.Response_BadLoginData);

            app.Type("editText", "Agent123!");
            app.Tap("loginButton");
            LoginJobs.AssertReaches(app, "MainActivity");
        }

        [Fact]
        public void Job6_SmsLogInRefusesAWrongCodeAndTheRightOneOpensTheMainScreen()
        {
            var app = LoginJobs.StartAt("LoginUsingSmsActivity");
            app.Type("editTextPhone", "12");
            app.Tap("nextButton");
            // A two-digit number is refused without leaving the screen, which the next step relies
            // on.
            Assert.StartsWith("activity: LoginUsingSmsActivity", (string) app.Screen());

            app.Type("editTextPhone", "601100200");
            // The tap that asks for the code is handed to the server fixture, which returns the
            // code it issues. The number is given with the prefix that the field was typed
            // without.
            var code = _server.NewSmsCode("48601100200", () => app.Tap("nextButton"));
            LoginJobs.AssertReaches(app, "PassCodeActivity");

            // Any code one past the real one is wrong, kept to four digits and wrapped at 10000:
            // "0420" gives "0421", "9999" gives "0000". No tap follows, because typing the code is
            // enough to submit it.
            app.Type("editTextCode", ((int.Parse(code) + 1) % 10000).ToString("0000"));
            LoginJobs.AssertSidebar(app, UserInterface.WrongPinCode);

            app.Type("editTextCode", code);
            LoginJobs.AssertReaches(app, "MainActivity");
        }

        [Fact]
        public void Job7_EmailSignUpChecksItsFieldsCreatesTheAccountAndLogsIn()
        {
            var app = LoginJobs.StartAt("StartScreenActivity");
            app.Tap("registerButton");
            app.Tap("registerWithMailButton");
            // Tapping e-mail sign-up before the rules checkbox is ticked must show the rules
            // error.
            LoginJobs.AssertSidebar(app, UserInterface.NoRulesAgreedError);

            app.Tap("checkbox");
            app.Tap("registerWithMailButton");
            app.Type("editTextEmail", "new.agent@");
            app.Tap("nextButton");
            LoginJobs.AssertSidebar(app, UserInterface.Email_Address_Not_Valid);

            app.Type("editTextEmail", "new.agent@lorvino.com");
            app.Tap("nextButton");
            app.Type("editTextPassword", "weakpass");
            app.Tap("doneButton");
            LoginJobs.AssertSidebar(app, UserInterface.RegisterEmail_PasswordHint);

            app.Type("editTextPassword", "Newpass123");
            app.Tap("doneButton");
            LoginJobs.AssertReaches(app, "MainActivity");
            // The server fixture must have recorded a message sent to the new address.
            Assert.NotNull(_server.LastEmail("new.agent@lorvino.com"));
        }

        [Fact]
        public void Job8_PasswordReminderRefusesAnEmptyOrUnknownAddressAndSendsTheResetToAKnownOne()
        {
            var app = LoginJobs.StartAt("RemindPasswordEmailActivity");
            app.Tap("sendButton");
            LoginJobs.AssertSidebar(app, UserInterface.ResetPassword_EmailEmpty);

            app.Type("editTextEmail", "nobody@lorvino.test");
            app.Tap("sendButton");
            LoginJobs.AssertSidebar(app, UserInterface.Response_UserDoesNotExist);

            app.Type("editTextEmail", "worker@lorvino.test");
            app.Tap("sendButton");
            LoginJobs.AssertSidebar(app, UserInterface.ResetPassword_EmailSent);
            Assert.Contains("password reset", _server.LastEmail("worker@lorvino.test"));
        }

        [Fact]
        public void Job9_TheStartGuidePagesMoveOnAndEndAtLogIn()
        {
            var app = LoginJobs.StartAt("StartScreenActivity");
            Assert.Contains("ViewPager #pager page 0", (string) app.Screen());
            // Pages are picked out of order, and page 1 must show its own fragment afterwards.
            app.Pick("pager", 2);
            app.Pick("pager", 1);
            Assert.Contains("fragment: FragmentNumber2 (Fragment2ViewModel)", (string) app.Screen());
            app.Pick("pager", 0);
            // Two taps of next from page 0 reach page 2, where the next button is gone.
            app.Tap("nextButton");
            app.Tap("nextButton");
            var screen = (string) app.Screen();
            Assert.Contains("ViewPager #pager page 2", screen);
            Assert.Contains("#nextButton (gone)", screen);

            app.Tap("loginButton");
            Assert.Contains("fragment: SignInFragment", (string) app.Screen());
            app.Tap("loginWithMailButton");
            LoginJobs.AssertReaches(app, "LoginUsingEmailActivity");
        }
    }

    /// <summary>Shared steps of the log-in jobs.</summary>
    internal static class LoginJobs
    {
        /// <summary>Starts the app afresh and opens the activity over its first screen.</summary>
        public static dynamic StartAt(string activity)
        {
            // Every call starts a new process, so each test begins without another test's log-in
            // state.
            var app = AppProcess.Start();
            app.Open(activity);
            AssertReaches(app, activity);
            return app;
        }

        /// <summary>Asserts that the screen shows a sidebar with the message (waiting for it to come).</summary>
        public static void AssertSidebar(dynamic app, string message)
        {
            // The closure stores the last text it read, so the final assertion can report it.
            string text = null;
            Func<bool> shown = () =>
            {
                try
                {
                    text = (string) app.Text("sidebarMessage");
                    return text != null && text.Contains(message);
                }
                catch (InvalidOperationException)
                {
                    // A read that throws InvalidOperationException counts as not shown yet, and
                    // the wait goes on.
                    return false;
                }
            };
            app.WaitFor(shown);
            // WaitFor's result is ignored here. After a timeout this assertion fails and reports
            // the last text read, or an empty string if none was read.
            Assert.Contains(message, text ?? string.Empty);
        }

        public static void AssertReaches(dynamic app, string activity)
        {
            // Only the prefix of the dump is compared, so a fragment or dialog shown over the
            // activity still counts.
            Func<bool> reached = () => ((string) app.Screen()).StartsWith($"activity: {activity}");
            if (!app.WaitFor(reached))
            {
                // The failure message carries the whole dump, to show where the app actually is.
                Assert.Fail($"Not on {activity}:\n{app.Screen()}");
            }
        }
    }
}
