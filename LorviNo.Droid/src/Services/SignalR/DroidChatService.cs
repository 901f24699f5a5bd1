/*
 * Keeps a SignalR WebSocket connection to the chat message hub, passing the access token in the
 * query string. ConnectAsync disposes any previous connection, builds a new one and starts it. On
 * success it publishes CheckForConnectionRequestedMessage and marks the service connected. When a
 * connection closes, its handler disposes it, reports the disconnect and calls ConnectAsync again,
 * so the service keeps reconnecting. SendAsync compares the stored token with the current one and
 * clears IsConnected on a change before calling the base SendAsync.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Chat;
using LorviNo.Networking.Configuration;
using LorviNo.Networking.Handlers;
using LorviNo.Networking.Helpers;

namespace LorviNo.Droid.Services.SignalR
{
    public class DroidChatService : AbstractChatService
    {
        /// <summary>
        /// Replaced on every new connection, so options never carry over from an earlier build.
        /// </summary>
        private HubConnectionBuilder _builder;

        private HubConnection _connection;

        /// <summary>
        /// Token the current connection was built with; SendAsync compares it with the current one.
        /// </summary>
        private string _accessToken;

        public DroidChatService()
        {
            _builder = new HubConnectionBuilder();
        }

        protected override async Task SendAsync(string methodName, object content, CancellationToken cancellationToken = default)
        {
            // The connection carries the token it was built with: after a switch of account or
            // another log-in it is built again for the current one.
            if (_accessToken != Settings.Authorization?.AccessToken)
            {
                IsConnected = false;
            }

            await base.SendAsync(methodName, content, cancellationToken);

            // On a fault, the service is marked disconnected and the AggregateException is
            // rethrown, so the awaiting caller still sees the failure.
            await _connection.InvokeAsync(methodName, content, cancellationToken).ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    IsConnected = false;

                    if (task.Exception != null)
                    {
                        throw task.Exception;
                    }
                }
            }, cancellationToken);
        }

        /// <summary>
        /// async void: callers can't await disposal, and base.Dispose runs only after the
        /// connection is disposed. Unhooking Closed first keeps disposal from starting a reconnect.
        /// </summary>
        public override async void Dispose()
        {
            if (_connection != null)
            {
                _connection.Closed -= ConnectionOnClosed;
                await _connection.DisposeAsync();
            }

            base.Dispose();
        }

        /// <summary>
        /// Registers on the current connection only; a connection built later by ConnectAsync
        /// starts with no handlers.
        /// </summary>
        public override void SubscribeTo<TMessage>(string methodName, Action<TMessage> handler)
        {
            _connection.On(methodName, handler);
        }

        private void CreateNewConnection()
        {
            _builder = new HubConnectionBuilder();
            _accessToken = Settings.Authorization?.AccessToken;
            // The token goes in the query and is fixed at build time; AuthClientHandler wraps the
            // factory's message handler.
            _connection = _builder.WithUrl($"{ApiConfiguration.ApiUrl}/chat/message?signalRTokenHeader={_accessToken}", HttpTransportType.WebSockets, options =>
                {
                    options.HttpMessageHandlerFactory = factory => new AuthClientHandler(factory);
                })
                .ConfigureLogging(builder =>
                {
                    builder.AddConsole();
                })
                .Build();

            // If the server sends nothing for two minutes, the client closes the connection, which
            // leads to a reconnect through Closed.
            _connection.ServerTimeout = TimeSpan.FromMinutes(2);

            _connection.Closed += ConnectionOnClosed;
        }

        /// <summary>
        /// Reconnect loop: ConnectAsync sees this connection still set and unhooks and disposes it
        /// again before building a new one.
        /// </summary>
        private async Task ConnectionOnClosed(Exception exception)
        {
            await _connection.DisposeAsync();
            IsConnected = false;
            InvokeDisconnected(exception);

            await ConnectAsync();
        }

        /// <summary>
        /// Returns an already completed task; ConnectAsync calls it without awaiting.
        /// </summary>
        private Task ConnectionOnConnected()
        {
            IsConnected = true;
            InvokeConnected();
            return Task.FromResult(true);
        }

        /// <summary>
        /// Every call builds a fresh connection and closes the previous one; a connection whose
        /// StartAsync fails is left unstarted and IsConnected is not set.
        /// </summary>
        public override async Task ConnectAsync(bool keepConnected = true)
        {
            if (_connection != null)
            {
                // Unhooking before disposal keeps the old connection's close from starting a
                // second reconnect.
                _connection.Closed -= ConnectionOnClosed;
                await _connection.DisposeAsync();
            }

            CreateNewConnection();

            // The continuation does not rethrow, so ConnectAsync completes normally even when the
            // start fails.
            await _connection.StartAsync().ContinueWith(task =>
            {
                if (!task.IsFaulted)
                {
                    ServicesLocation.Messenger.Publish(new CheckForConnectionRequestedMessage(this));
                    ConnectionOnConnected();
                }
            });
        }
    }
}
