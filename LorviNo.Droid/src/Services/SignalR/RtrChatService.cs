/*
 * Keeps a SignalR WebSocket connection to the task/photoResult hub, passing the token and the
 * signed-in user's id in the query. ConnectAsync unhooks the previous connection's Closed handler,
 * builds a fresh connection and starts it, marking the service connected on success. When a
 * connection closes, its handler disposes it, reports the disconnect and calls ConnectAsync again.
 * Sends rethrow failures without changing IsConnected.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using LorviNo.Core.Services.Chat;
using LorviNo.Networking.Configuration;
using LorviNo.Networking.Handlers;
using LorviNo.Networking.Helpers;

namespace LorviNo.Droid.Services.SignalR
{
    public class RtrChatService : AbstractChatService, IRtrChatService
    {
        private HubConnectionBuilder _builder;

        private HubConnection _connection;

        public RtrChatService()
        {
            _builder = new HubConnectionBuilder();
        }

        protected override async Task SendAsync(string methodName, object content, CancellationToken cancellationToken = default)
        {
            await base.SendAsync(methodName, content, cancellationToken);

            // Unlike the chat service, a faulted send rethrows but leaves IsConnected as it was.
            await _connection.InvokeAsync(methodName, content, cancellationToken).ContinueWith(task =>
            {
                if (task.IsFaulted && task.Exception != null)
                {
                    throw task.Exception;
                }
            }, cancellationToken);
        }

        /// <summary>
        /// Errors from disposing the connection are printed and swallowed, so base.Dispose still
        /// runs.
        /// </summary>
        public override async void Dispose()
        {
            try
            {
                if (_connection != null)
                {
                    _connection.Closed -= ConnectionOnClosed;
                    await _connection.DisposeAsync();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            base.Dispose();
        }

        public override void SubscribeTo<TMessage>(string methodName, Action<TMessage> handler)
        {
            // Handlers go on the current connection only and are not copied to one built later.
            _connection.On(methodName, handler);
        }

        private void CreateNewConnection()
        {
            _builder = new HubConnectionBuilder();
            // Both query values are read when the connection is built, so a later sign-in needs a
            // new connection to take effect.
            _connection = _builder.WithUrl($"{ApiConfiguration.ApiUrl}/task/photoResult?signalRTokenHeader={Settings.Authorization?.AccessToken}&agentId={Settings.Authorization?.User.Id}", HttpTransportType.WebSockets, options =>
                {
                    options.HttpMessageHandlerFactory = factory => new AuthClientHandler(factory);
                })
                .ConfigureLogging(builder =>
                {
                    builder.AddConsole();
                })
                .Build();

            // One minute of server silence closes the connection and triggers a reconnect through
            // Closed.
            _connection.ServerTimeout = TimeSpan.FromMinutes(1);

            _connection.Closed += ConnectionOnClosed;
        }

        /// <summary>
        /// Disposes the closed connection, reports it, then builds and starts a new one.
        /// </summary>
        private async Task ConnectionOnClosed(Exception exception)
        {
            await _connection.DisposeAsync();
            IsConnected = false;
            InvokeDisconnected(exception);

            await ConnectAsync();
        }

        private Task ConnectionOnConnected()
        {
            IsConnected = true;
            InvokeConnected();
            return Task.FromResult(true);
        }

        public override async Task ConnectAsync(bool keepConnected = true)
        {
            if (_connection != null)
            {
                // Unhooking keeps a later close of the old connection from starting another
                // reconnect.
                _connection.Closed -= ConnectionOnClosed;
            }

            CreateNewConnection();

            // A failed start is not rethrown; ConnectAsync completes and IsConnected stays
            // unchanged.
            await _connection.StartAsync().ContinueWith(task =>
            {
                if (!task.IsFaulted)
                {
                    ConnectionOnConnected();
                }
            });
        }
    }
}
