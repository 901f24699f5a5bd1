// Stand-in for Xamarin.Essentials (Browser, Email, EmailMessage, PhoneDialer, Connectivity,
// NetworkAccess): nothing outside is opened; each page, e-mail and call the app opens is kept in
// a list and raised as an event for the host to show. Connectivity reads the machine's network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Browser
    {
        private static readonly List<string> Opened = new List<string>();

        public static event Action<string> PageOpened;

        public static IReadOnlyList<string> OpenedPages
        {
            get
            {
                lock (Opened)
                {
                    return Opened.ToList();
                }
            }
        }

        public static Task OpenAsync(string uri)
        {
            if (!Uri.TryCreate(uri, UriKind.Absolute, out _))
            {
                throw new UriFormatException($"Not an absolute address: {uri}");
            }

            lock (Opened)
            {
                Opened.Add(uri);
            }

            PageOpened?.Invoke(uri);
            return Task.CompletedTask;
        }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public List<string> To { get; set; } = new List<string>();
    }

    public static class Email
    {
        private static readonly List<EmailMessage> Composed = new List<EmailMessage>();

        public static event Action<EmailMessage> MessageComposed;

        public static IReadOnlyList<EmailMessage> ComposedMessages
        {
            get
            {
                lock (Composed)
                {
                    return Composed.ToList();
                }
            }
        }

        public static Task ComposeAsync(string subject, string body, params string[] to)
        {
            var message = new EmailMessage { Subject = subject, Body = body, To = to?.ToList() ?? new List<string>() };
            lock (Composed)
            {
                Composed.Add(message);
            }

            MessageComposed?.Invoke(message);
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        private static readonly List<string> Dialed = new List<string>();

        public static event Action<string> NumberDialed;

        public static IReadOnlyList<string> DialedNumbers
        {
            get
            {
                lock (Dialed)
                {
                    return Dialed.ToList();
                }
            }
        }

        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                throw new ArgumentNullException(nameof(number));
            }

            lock (Dialed)
            {
                Dialed.Add(number);
            }

            NumberDialed?.Invoke(number);
        }
    }

    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public static class Connectivity
    {
        /// <summary>
        /// Internet when a network interface other than loopback is up, else None.
        /// </summary>
        public static NetworkAccess NetworkAccess
        {
            get
            {
                var up = NetworkInterface.GetAllNetworkInterfaces()
                                         .Any(networkInterface => networkInterface.OperationalStatus == OperationalStatus.Up
                                                                  && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                return up ? NetworkAccess.Internet : NetworkAccess.None;
            }
        }
    }
}
