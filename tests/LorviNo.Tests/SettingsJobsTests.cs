/*
 * Drives the settings, help, chat, training, account and link jobs through the dynamic app handle
 * and checks the screen's text dump. Each test logs the seeded agent in through
 * SettingsJobs.LogIn, which hands the agent's phone number to WalletJobs.LogIn. Screens are
 * reached by taps or by Show with a view model's name. SettingsJobs.WaitFor polls the screen for
 * up to 20 seconds, fails with the screen's contents in the message, and calls Settle after each
 * match. The password test changes the agent's password on the server and logs in with the new
 * one, while the other tests log in by phone.
 */
using System;
using System.Text.RegularExpressions;
using LorviNo.Core.Resources;
using Xunit;

namespace LorviNo.Tests
{
    /// <summary>
    /// Jobs 23 to 33 (settings, help, chat, trainings, accounts, web pages), from the app's start on
    /// the launcher's host, against the back-end stand-in. Screens that the app's menu never opens
    /// with its settings are shown through the launcher's deep link (Show).
    /// </summary>
    public class SettingsJobsTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// Class-wide fixture shared by every test here and passed to each log-in.
        /// </summary>
        private readonly BackendServer _server;

        public SettingsJobsTests(BackendServer server)
        {
            _server = server;
        }

        [Fact]
        public void Job23_ATrainingIsListedItsContentOpenedAndItsAnsweredTestSent()
        {
            var app = SettingsJobs.LogIn(_server);
            app.Show("TrainingsViewModel");
            SettingsJobs.WaitFor(app, "\"Jak robić zdjęcia półek, które przejdą weryfikację.\"");

            // Opens the first listed training; its detail screen shows the content text and the
            // "Zasady" title.
            app.Pick("trainingsRecycler", 0);
            SettingsJobs.WaitFor(app, "\"Zdjęcie musi obejmować całą półkę, być ostre i zrobione bez lampy błyskowej.\"");
            Assert.Contains("#detailTitle \"Zasady\"", (string) app.Screen());

            app.Tap("proceedToTestButton");
            SettingsJobs.WaitFor(app, "fragment: TrainingTestFragment");
            // Picks option 1 of the single-choice question and options 0 and 1 of the
            // multiple-choice one. The finish step must then show the success title from the
            // resources.
            app.Pick("detailOptions", 1);
            app.Pick("detailMultiOptions", 0);
            app.Pick("detailMultiOptions", 1);
            app.Tap("finishTrainingButton");
            SettingsJobs.WaitFor(app, UserInterface.TaskInfo_Training_Title_Success);
        }

        [Fact]
        public void Job24_HelpItemsAreListedFoundBySearchAndOpened()
        {
            var app = SettingsJobs.LogIn(_server);
            app.Show("HelpMenuViewModel");
            // The unfiltered help list has 9 rows; the search word narrows it to one, which opens
            // the details with the full question as title.
            Assert.Contains("helpRecycler 9 items", (string) app.Screen());

            app.Type("searchEditText", "wypłacę");
            Assert.Contains("helpRecycler 1 items", (string) app.Screen());

            app.Pick("helpRecycler", 0);
            Assert.Contains("fragment: HelpDetailsFragment", (string) app.Screen());
            Assert.Equal("Jak wypłacę moje zarobione pieniądze z aplikacji?", (string) app.Text("helpDetailsTitle"));
        }

        [Fact]
        public void Job25_AChatMessageGoesToTheHubAndTheServersMessagesAreShown()
        {
            var app = SettingsJobs.LogIn(_server);
            app.Tap("chatButton");
            SettingsJobs.WaitFor(app, "fragment: Chat");
            // The start button is shown only while no chat has begun for this account, so it is
            // tapped only when present.
            if (((string) app.Screen()).Contains("#startChatButton"))
            {
                app.Tap("startChatButton");
            }
            SettingsJobs.WaitFor(app, "Napisz, jeśli potrzebujesz pomocy z zadaniem.");
            app.Type("editTextMessage", "Czy zadanie 101 jest aktualne?");
            app.Tap("sendButton");
            // Single over regex matches requires the sent message to show exactly once, so a
            // second copy echoed back would fail. The question mark is escaped because it is a
            // regex operator.
            Assert.Single(Regex.Matches((string) app.Screen(), "\"Czy zadanie 101 jest aktualne\\?\""));
        }

        [Fact]
        public void Job26_TheProfileComesFromTheServerBadValuesAreRefusedThePasswordNameTaxDataAndNotificationsAreSavedAndLogOutRestarts()
        {
            var app = SettingsJobs.LogIn(_server);
            app.Tap("menuButton");
            app.Tap("avatarView");
            Assert.Contains("fragment: UserProfileFragment", (string) app.Screen());
            Assert.Equal("agent@lorvino.test", (string) app.Text("profileSettingValue"));

            app.Show("ChangePasswordViewModel");
            // The current password is asked first. The mismatched repeat must then be refused with
            // the Password_NotMatch message before the matching pair is sent.
            app.Type("textInput", "Agent123!");
            app.Tap("doneButton");
            app.Type("change_password_edit_text", "Nowe123!");
            app.Type("change_password_edit_text_do_repeat", "Nowe124!");
            app.Tap("doneButton");
            Assert.Equal(UserInterface.Password_NotMatch, (string) app.Text("sidebarMessage"));
            app.Type("change_password_edit_text_do_repeat", "Nowe123!");
            app.Tap("doneButton");

            app.Show("TaxSettingsInfoViewModel");
            SettingsJobs.WaitFor(app, "\"URZĄD SKARBOWY WARSZAWA-ŚRÓDMIEŚCIE\"");
            // The tax data list loads 23 rows from the server. The typed first name must still
            // show after leaving and reopening the screen, which shows it was saved.
            Assert.Contains("informationObserverRecyclerView 23 items", (string) app.Screen());
            app.Type("settingValue", "Maria");
            app.Tap("backButton");
            app.Show("TaxSettingsInfoViewModel");
            SettingsJobs.WaitFor(app, "EditText #settingValue \"Maria\"");

            app.Show("ChangeNameViewModel");
            // The name typed and confirmed here must be the one the profile screen shows
            // afterwards.
            app.Type("editText", "Anna Kowalczyk");
            app.Tap("doneButton");
            app.Show("UserProfileViewModel");
            Assert.Equal("Anna Kowalczyk", (string) app.Text("fullName"));

            app.Show("SettingsViewModel");
            app.Tap("notificationSettings");
            // The switch starts ticked; one tap, leaving the screen and reopening it must show it
            // unticked, so the change persisted.
            Assert.Contains("Switch #notificationSwitch \"Nowe zadania w pobliżu\" [x]", (string) app.Screen());
            app.Tap("notificationSwitch");
            app.Back();
            app.Tap("notificationSettings");
            Assert.Contains("Switch #notificationSwitch \"Nowe zadania w pobliżu\" [ ]", (string) app.Screen());

            app.Show("ChangePeselViewModel");
            // A five-digit value is refused with the Pesel_Incorrect toast.
            app.Type("et_pesel", "12345");
            app.Tap("saveButton");
            Assert.Contains($"toast: \"{UserInterface.Pesel_Incorrect}\"", (string) app.Screen());

            app.Show("UserProfileViewModel");
            // Log-out needs the dialog's "ok" and restarts at the permissions screen.
            app.Tap("logoutButton");
            app.Answer("ok");
            SettingsJobs.WaitFor(app, "activity: CoronaBeforeAllPermissionsActivity");

            // The e-mail log-in succeeds only with the new password, so it proves the password
            // change reached the server.
            app.Open("LoginUsingEmailActivity");
            app.Type("editTextEmail", "agent");
            app.Tap("nextButton");
            app.Type("editText", "Nowe123!");
            app.Tap("loginButton");
            SettingsJobs.WaitFor(app, "activity: MainActivity");
        }

        [Fact]
        public void Job27_ASecondAccountIsListedAndTheAccountsAreSwitched()
        {
            var app = SettingsJobs.LogIn(_server);
            // Starts the agent's chat so that it shows its help prompt. The second account's chat
            // must then show its own message and not that prompt.
            app.Tap("chatButton");
            SettingsJobs.WaitFor(app, "#startChatButton");
            app.Tap("startChatButton");
            SettingsJobs.WaitFor(app, "Napisz, jeśli potrzebujesz pomocy z zadaniem.");
            app.Show("MultiAccountViewModel");
            // One account before the add, two after. Picking row 0 switches back to the agent, as
            // the profile's e-mail then shows.
            Assert.Contains("accountsRecycler 1 items", (string) app.Screen());

            app.Tap("addAccountButton");
            app.Type("editTextEmail", "worker");
            app.Tap("nextButton");
            app.Type("editText", "Worker123!");
            app.Tap("loginButton");
            SettingsJobs.WaitFor(app, "activity: MainActivity");
            app.Show("UserProfileViewModel");
            SettingsJobs.WaitFor(app, "\"worker@lorvino.test\"");
            app.Tap("chatButton");
            SettingsJobs.WaitFor(app, "\"Witaj w zespole!\"");
            Assert.DoesNotContain("Napisz, jeśli potrzebujesz pomocy z zadaniem.", (string) app.Screen());

            app.Show("MultiAccountViewModel");
            Assert.Contains("accountsRecycler 2 items", (string) app.Screen());
            app.Pick("accountsRecycler", 0);
            app.Show("UserProfileViewModel");
            SettingsJobs.WaitFor(app, "\"agent@lorvino.test\"");
        }

        [Fact]
        public void Job33_TheTermsLinkOpensTheCodesPageOutsideTheApp()
        {
            var app = SettingsJobs.LogIn(_server);
            app.Show("SignInViewModel");
            app.Tap("rulesText");
            // Tapping the terms text on the sign-in screen must open its page outside the app.
            Assert.Contains("opened outside the app: android.intent.action.VIEW http://www.lorvino.com/privacy-policy/", (string) app.Screen());
            app.Open("CoronaInstructionsActivity");
            // Link takes a link in the named text by its position. Link 2 of the rules text opens
            // the privacy page.
            app.Link("rules", 2);
            Assert.Contains("opened outside the app: android.intent.action.VIEW https://portal.example/web/privacy-policy", (string) app.Screen());
            app.Link("step_1", 1);
            app.Link("step_1", 2);
            // Links 1 and 2 of step_1 open two pages in that order. The check reads the tail of
            // the screen, so the first page must end the line before the last, and the second page
            // must be last.
            Assert.EndsWith("web/rules\nopened outside the app: android.intent.action.VIEW https://portal.example/web/privacy-policy", ((string) app.Screen()).TrimEnd());
        }
    }

    /// <summary>Shared steps of the settings jobs' tests.</summary>
    internal static class SettingsJobs
    {
        /// <summary>Waits until the screen shows the text, and fails with the screen if it does not.</summary>
        public static void WaitFor(dynamic app, string text)
        {
            // The 20-second wait returns false on timeout. Assert.Contains then fails and shows
            // the whole screen in the message, unlike a bare Assert.True.
            if (!(bool) app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains(text)), TimeSpan.FromSeconds(20)))
            {
                Assert.Contains(text, (string) app.Screen());
            }
            // Runs only after the text has shown, so the caller's next step comes after both the
            // match and Settle.
            app.Settle();
        }

        /// <summary>A fresh start, through the onboarding and the phone log-in of the seeded agent, to the main screen.</summary>
        public static dynamic LogIn(BackendServer server)
        {
            // Every settings test logs in as the same seeded agent by this phone number.
            return WalletJobs.LogIn(server, "601100200");
        }
    }
}
