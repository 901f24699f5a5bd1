/*
 * End-to-end tests for the wallet, the currency and country pickers, the menu and sidebar, and the
 * nationality and more-options screens. Each test starts a fresh app process through
 * `WalletJobs.LogIn`, opens screens by tapping or by `Show` with a view model's name, and asserts
 * on the text of the screen dump. `WalletJobs.LogIn` is also the entry point for `TaskJobs.LogIn`,
 * which uses its `onStart` hook to set the phone's position. The log-in goes through the consent
 * pages, picks English and completes the phone log-in with an SMS code issued by the server.
 */
using System;
using System.Text.RegularExpressions;
using LorviNo.Core.Resources;
using Xunit;

namespace LorviNo.Tests
{
    /// <summary>
    /// Jobs 20, 21, 22, 28 and 30 (wallet, currency and country, achievements, menu and sidebar,
    /// nationality and more options), from the app's start on the launcher's host, against the
    /// back-end stand-in. Screens that the app's menu never opens with its settings are shown
    /// through the launcher's deep link (Show).
    /// </summary>
    public class WalletJobsTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public WalletJobsTests(BackendServer server)
        {
            _server = server;
        }

        [Fact]
        public void Job20_TheWalletShowsTheServersTransactionsAndAPayoutReachesItOnce()
        {
            var app = WalletJobs.LogIn(_server, "601100200");
            app.Show("WalletViewModel");
            var wallet = (string) app.Screen();
            // The balance is formatted with `0.00` in the test process's current culture, so the
            // expected decimal separator follows that culture.
            Assert.Contains($"#textViewBalanceValue \"{25:0.00}\"", wallet);
            Assert.Contains("#transactionAmount \"40\"", wallet);
            Assert.Contains("#transactionDate \"10.01.2025\"", wallet);

            app.Tap("paymentMenuButton");
            Assert.Equal("anna.nowak.paypal@lorvino.test", (string) app.Text("payPalEmail"));
            app.Tap("withdrawPayPalButton");
            Assert.Contains("fragment: PayPalConnectedFragment", (string) app.Screen());
            // The confirmation screen closes by itself; waiting for that keeps the second tap from
            // landing on it.
            Assert.True(app.WaitFor((Func<bool>) (() => !((string) app.Screen()).Contains("PayPalConnectedFragment"))));
            // The second withdraw is tapped with the balance already paid out, and it must not add
            // a second payout.
            app.Tap("withdrawPayPalButton");

            app.Show("WalletViewModel");
            wallet = (string) app.Screen();
            // `Assert.Single` over the regex matches demands exactly one payout row. The list and
            // the zero balance below confirm that only the first withdraw took effect.
            Assert.Single(Regex.Matches(wallet, "#transactionAmount \"-25\""));
            Assert.Contains("#recyclerWalletTransactions 5 items", wallet);
            Assert.Contains($"#textViewBalanceValue \"{0:0.00}\"", wallet);

            app.Tap("paymentMenuButton");
            app.Tap("prizesButton");
            Assert.Contains("#paymentsRecycler 2 items", (string) app.Screen());
            // Typing into the search box narrows the two payment entries to one.
            app.Type("searchEditText", "70");
            Assert.Contains("#paymentsRecycler 1 items", (string) app.Screen());
        }

        [Fact]
        public void Job21_TheCurrencyAndCountryPickersListTheirChoicesAndTheWalletKeepsTheServersCurrency()
        {
            var app = WalletJobs.LogIn(_server, "601100200");
            app.Show("ChangeCurrencyViewModel");
            Assert.Contains("#RecyclerCurrencies 7 items", (string) app.Screen());

            app.Show("ChangeCountryViewModel");
            Assert.Contains("#flag_name \"Poland\"", (string) app.Screen());

            app.Show("WalletViewModel");
            Assert.Equal("PLN", (string) app.Text("fragment_wallet_currency_change"));
            app.Tap("fragment_wallet_currency_change");
            // The currency button in the wallet shows a fixed notice instead of opening a picker.
            Assert.Contains("Ta funkcjonalność nie jest jeszcze dostępna", (string) app.Screen());
        }

        [Fact]
        public void Job28_EachMenuItemOpensItsScreenAndATappedSidebarCloses()
        {
            // A different seeded user, whose withdrawal ends in the sidebar message checked below.
            var app = WalletJobs.LogIn(_server, "601100300");
            app.Tap("menuButton");
            var menu = (string) app.Screen();
            Assert.Contains("fragment: AgentWorkerMenuFragment", menu);
            Assert.Contains($"#menuItemName \"{UserInterface.Menu_Profile}\"", menu);
            app.Pick("recycler", 0);
            Assert.Contains("fragment: UserProfileFragment", (string) app.Screen());

            app.Show("WalletViewModel");
            app.Tap("paymentMenuButton");
            app.Tap("withdrawPayPalButton");
            // The sidebar appears asynchronously, so the test waits for it before reading its
            // message.
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).Contains("fragment: SidebarFragment"))));
            Assert.Equal(UserInterface.PayPalWithdraw_404, (string) app.Text("sidebarMessage"));
            // A tap on the sidebar itself dismisses it.
            app.Tap("sidebar");
            Assert.DoesNotContain("fragment: SidebarFragment", (string) app.Screen());
        }

        [Fact]
        public void Job30_TheNationalityIsFoundAndChosenAndMoreOptionsOpenTheRulesAndSaveTheLanguage()
        {
            var app = WalletJobs.LogIn(_server, "601100200");
            app.Show("SelectNationalityViewModel");
            // The search leaves two nationalities. Picking the second one closes the picker.
            app.Type("searchEditText", "pol");
            Assert.Contains("#nationalitiesRecycler 2 items", (string) app.Screen());
            app.Pick("nationalitiesRecycler", 1);
            Assert.DoesNotContain("fragment: SelectNationalityFragment", (string) app.Screen());

            app.Tap("moreButton");
            app.Tap("rulesButton");
            // The rules open outside the app through a VIEW intent, unlike the link in the step
            // tests, which opens in the app's web view.
            Assert.Contains("opened outside the app: android.intent.action.VIEW https://portal.example/web/rules", (string) app.Screen());
            app.Tap("languageButton");
            app.Tap("vietnamese");
            app.Tap("nextButton");
            // Confirming a language returns to the main activity. The language list opened again
            // must show the chosen entry ticked, which the regex matches by `[x]`.
            Assert.StartsWith("activity: MainActivity", (string) app.Screen());
            app.Tap("moreButton");
            app.Tap("languageButton");
            Assert.Matches("#vietnamese \"[^\"]*\" \\[x\\]", (string) app.Screen());
        }
    }

    /// <summary>Shared steps of the wallet, menu and options jobs' tests.</summary>
    internal static class WalletJobs
    {
        /// <summary>
        /// A fresh start, through the onboarding and the phone log-in of a seeded user (number
        /// without its prefix), to the main screen; onStart acts on the phone before the onboarding.
        /// </summary>
        public static dynamic LogIn(BackendServer server, string phone, Action<dynamic> onStart = null)
        {
            var app = AppProcess.Start();
            // Runs before the onboarding, so settings such as the phone's position are in place
            // when the app first uses them.
            onStart?.Invoke(app);
            // The onboarding has three consent pages, each with a checkbox that must be ticked
            // before next.
            for (var i = 0; i < 3; i++)
            {
                app.Tap("checkbox");
                app.Tap("nextButton");
            }
            app.Tap("english");
            app.Tap("nextButton");
            app.Tap("nextButton");
            app.Type("number", phone);
            // `NewSmsCode` takes the number with the 48 prefix and the send tap as a callback, and
            // returns the code the server issued. The number must already be typed when the
            // callback runs.
            app.Type("number", server.NewSmsCode("48" + phone, () => app.Tap("sendButton")));
            app.Tap("confirmButton");
            // On timeout, the screen dump becomes the failure message, showing where the log-in
            // stopped.
            Assert.True(app.WaitFor((Func<bool>) (() => ((string) app.Screen()).StartsWith("activity: MainActivity"))), (string) app.Screen());
            return app;
        }
    }
}
