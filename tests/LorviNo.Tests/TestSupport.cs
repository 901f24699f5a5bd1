/*
 * Helpers for tests that use the app's core in the test process. `Published<TMessage>` records
 * every message of one type sent on the messenger after its construction, and hands out copies.
 * `Eventually` polls a condition until it holds or time runs out. `LogIn` authenticates through
 * the app's authentication service and fails the test on an error. Both `Published` and `LogIn`
 * resolve services from `Mvx.IoCProvider`, so the core must be started first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Services.Authentication;
using LorviNo.Networking.Models.Requests.Authentication;
using Xunit;

namespace LorviNo.Tests
{
    /// <summary>
    /// Keeps the messages of one kind that the app publishes on its messenger from now on.
    /// </summary>
    internal sealed class Published<TMessage> where TMessage : MvxMessage
    {
        private readonly List<TMessage> _messages = new List<TMessage>();
        private readonly MvxSubscriptionToken _token;

        public Published()
        {
            // `MvxReference.Strong` keeps the messenger holding the handler, so the subscription
            // survives even though only this object refers to it.
            _token = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<TMessage>(m =>
            {
                lock (_messages)
                {
                    // Messages can arrive on other threads, so both the writes and the reads lock
                    // the list.
                    _messages.Add(m);
                }
            }, MvxReference.Strong);
        }

        public List<TMessage> Messages
        {
            get
            {
                lock (_messages)
                {
                    // Returns a snapshot copy, so a caller can iterate it while new messages keep
                    // arriving.
                    return _messages.ToList();
                }
            }
        }
    }

    internal static class TestSupport
    {
        /// <summary>
        /// Waits for what the app does in the background (its timers, its other threads).
        /// </summary>
        public static async Task<bool> Eventually(Func<bool> condition, int milliseconds = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                // With the default 5000 ms and a 20 ms delay, the condition is checked roughly 250
                // times. The method then returns `false` rather than throwing, which leaves the
                // assertion to the caller.
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }

                await Task.Delay(20);
            }

            return true;
        }

        public static async Task LogIn(string login, string password)
        {
            var response = await Mvx.IoCProvider.Resolve<IAuthenticationService>().GetToken(login, password, AuthType.Standard);
            // On failure, the service's formatted error messages become the assertion message.
            Assert.True(response.IsSuccess, response.FormattedErrorMessages);
        }
    }
}
