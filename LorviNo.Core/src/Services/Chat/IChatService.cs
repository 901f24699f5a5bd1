/*
 * A live chat client. It connects and can optionally stay connected, and reports connection
 * changes through events. It sends text and base64 images, requests history pages, and binds typed
 * handlers to method names.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace LorviNo.Core.Services.Chat
{
    public interface IChatService
    {
        bool IsConnected { get; }
        Task ConnectAsync(bool keepConnected = true);
        Task SendNewMessageAsync(string message, CancellationToken cancellationToken = default);
        Task RequestLoadMessages(int pageNumber, int pageSize);
        Task SendImage(string base64Image);
        void SubscribeTo<TMessage>(string methodName, Action<TMessage> handler);
        event EventHandler Connected;
        event EventHandler<Exception> Disconnected;
        void SubscribeToMessages();
    }
}
