/*
 * Wraps a chat hub connection. Subclasses supply ConnectAsync and SubscribeTo, and this base maps
 * hub method names to outgoing sends and to incoming messenger publications. Once a subclass
 * reports a connection through InvokeConnected, the three incoming hub methods are subscribed.
 * Each payload they deliver is then republished on ServicesLocation.Messenger as a chat message
 * type. All outgoing calls go through SendAsync, which connects first if needed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Core.Messenging.Messages.Chat;
using LorviNo.Core.Models.Chat;
using LorviNo.Core.Models.SignalR;

namespace LorviNo.Core.Services.Chat
{
    public abstract class AbstractChatService : IChatService, IDisposable
    {
        /// <summary>
        /// These hub method names are shared by sends and subscriptions; Send carries both text and
        /// image payloads.
        /// </summary>
        protected const string SendMethodName = "Send";
        protected const string RespondMethodName = "Respond";
        protected const string MessageMethodName = "Message";
        protected const string InfoMessageName = "Info";
        protected const string OrderMessagesName = "OrderMessages";

        public event EventHandler Connected;
        public event EventHandler<Exception> Disconnected;

        public bool IsConnected { get; protected set; }

        public abstract Task ConnectAsync(bool keepConnected = true);
        public abstract void SubscribeTo<TMessage>(string methodName, Action<TMessage> handler);

        /// <summary>
        /// InvokeConnected calls this, so it runs once per reported connection.
        /// </summary>
        public void SubscribeToMessages()
        {
            //Subscribe to chat requests
            SubscribeTo<DataResult<SignalRChatMessage>>(MessageMethodName, param => 
                ServicesLocation.Messenger.Publish(new NewChatMessages(this, param)));

            //Subscribe to new incoming messages
            SubscribeTo<SignalRChatMessage>(RespondMethodName, msg =>
                ServicesLocation.Messenger.Publish(new NewChatMessage(this, msg)));

            //Subscribe to info messages
            SubscribeTo<string>(InfoMessageName, msg =>
                ServicesLocation.Messenger.Publish(new NewChatInfoMessage(this, msg)));
        }

        /// <summary>
        /// The base version only connects, calling ConnectAsync with its default keepConnected of
        /// true, and only when IsConnected is false.
        /// </summary>
        protected virtual async Task SendAsync(string methodName, object content, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (!IsConnected)
            {
                await ConnectAsync();
            }
        }

        public async Task SendNewMessageAsync(string message, CancellationToken cancellationToken = default(CancellationToken))
        {
            await SendAsync(SendMethodName, new { Text = message }, cancellationToken);
        }

        public async Task RequestLoadMessages(int pageNumber, int pageSize)
        {
            await SendAsync(OrderMessagesName, new { PageNumber = pageNumber, PageSize = pageSize }, CancellationToken.None);
        }

        public async Task SendImage(string base64Image)
        {
            // Each image gets a fresh Guid string as MessageKey and uses the same Send hub method
            // as text messages.
            await SendAsync(SendMethodName, new {MessageKey = Guid.NewGuid().ToString(), Base64Content = base64Image}, CancellationToken.None);
        }
        /// <summary>
        /// Subscriptions are set up before Connected is raised, so listeners never see a connection
        /// without the incoming handlers.
        /// </summary>
        protected void InvokeConnected()
        {
            SubscribeToMessages();
            Connected?.Invoke(this, EventArgs.Empty);
        }

        protected void InvokeDisconnected(Exception exception)
        {
            Disconnected?.Invoke(this, exception);
        }

        public virtual void Dispose()
        {
        }
    }
}
