using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using LorviNo.Networking.Configuration;

namespace LorviNo.Tests
{
    /// <summary>
    /// Starts the back-end stand-in on a free port of this machine for the tests of a collection,
    /// points the app at it (LORVINO_API_URL) and keeps what it writes: the SMS codes it sends.
    /// </summary>
    public sealed class BackendServer : IDisposable
    {
        private readonly Process _process;
        private readonly List<string> _output = new List<string>();

        public BackendServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();
            Url = $"http://127.0.0.1:{port}";

            var dll = Path.Combine(AppContext.BaseDirectory, "backend", "LorviNo.Backend.dll");
            _process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls {Url}")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false
            });
            var listening = new ManualResetEventSlim();
            _process.OutputDataReceived += (_, e) =>
            {
                if (e.Data == null)
                {
                    return;
                }
                lock (_output)
                {
                    _output.Add(e.Data);
                }
                if (e.Data.Contains("listening on"))
                {
                    listening.Set();
                }
            };
            _process.BeginOutputReadLine();
            if (!listening.Wait(TimeSpan.FromSeconds(60)))
            {
                throw new InvalidOperationException("The back-end stand-in did not start.");
            }

            Environment.SetEnvironmentVariable(ApiConfiguration.ApiUrlVariable, Url);
            ApiConfiguration.SetUrl("http://unused.invalid");
        }

        public string Url { get; }

        /// <summary>The last code sent by SMS to the phone number (digits, with its prefix).</summary>
        public string LastSmsCode(string phone)
        {
            lock (_output)
            {
                var line = _output.LastOrDefault(l => l.StartsWith($"SMS to +{phone}:"));
                return line == null ? null : Regex.Match(line, @"code: (\d+)").Groups[1].Value;
            }
        }

        /// <summary>The code of the SMS that the action makes the server send to the phone.</summary>
        public string NewSmsCode(string phone, Action send)
        {
            int Sent()
            {
                lock (_output)
                {
                    return _output.Count(l => l.StartsWith($"SMS to +{phone}:"));
                }
            }
            var before = Sent();
            send();
            SpinWait.SpinUntil(() => Sent() > before, TimeSpan.FromSeconds(20));
            return LastSmsCode(phone);
        }

        /// <summary>The last e-mail the server sent to the address (the line it wrote), or null.</summary>
        public string LastEmail(string address)
        {
            lock (_output)
            {
                return _output.LastOrDefault(l => l.StartsWith($"E-mail to {address}:"));
            }
        }

        /// <summary>The last line the server wrote that starts so (its push hub's, say), or null.</summary>
        public string LastLine(string start)
        {
            lock (_output)
            {
                return _output.LastOrDefault(l => l.StartsWith(start));
            }
        }

        public void Dispose()
        {
            _process.Kill(true);
            _process.Dispose();
        }
    }
}
