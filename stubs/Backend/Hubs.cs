// Stand-in for LorviNo's back-end server: the SignalR hubs that the app's chat services join.
// "/chat/message" takes "Send" ({text} or {messageKey, base64Content}) and "OrderMessages"
// ({pageNumber, pageSize}) and answers with "Respond" (a stored message, echoed to every
// connection of its user) and "Message" (a page of the history); "/task/photoResult" tells the
// RTR service about its photos with "Info". The access token comes in the query
// (signalRTokenHeader or access_token) or in the Authorization header.
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;

namespace LorviNo.Backend
{
    public class ChatSendRequest
    {
        public string Text { get; set; }
        public string MessageKey { get; set; }
        public string Base64Content { get; set; }
    }

    public class ChatPageRequest
    {
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }

    public static class HubAccess
    {
        public static UserRecord UserOf(HttpContext context, Store store)
        {
            var token = context.Request.Query["signalRTokenHeader"].ToString();
            if (string.IsNullOrEmpty(token))
            {
                token = context.Request.Query["access_token"].ToString();
            }

            if (string.IsNullOrEmpty(token))
            {
                token = context.Request.Headers.Authorization.ToString();
            }

            return store.Authenticate(token);
        }

        public static string GroupOf(int userId)
        {
            return "user-" + userId;
        }
    }

    public class ChatHub : Hub
    {
        private readonly Store _store;

        public ChatHub(Store store)
        {
            _store = store;
        }

        public override async Task OnConnectedAsync()
        {
            var user = HubAccess.UserOf(Context.GetHttpContext(), _store);
            if (user == null)
            {
                Context.Abort();
                return;
            }

            Context.Items["user"] = user;
            await Groups.AddToGroupAsync(Context.ConnectionId, HubAccess.GroupOf(user.Id));
            await base.OnConnectedAsync();
        }

        public async Task Send(ChatSendRequest content)
        {
            var user = (UserRecord)Context.Items["user"];
            byte[] image = null;
            if (!string.IsNullOrEmpty(content?.Base64Content))
            {
                try
                {
                    image = Convert.FromBase64String(content.Base64Content);
                }
                catch (FormatException)
                {
                    throw new HubException("image is not base64");
                }
            }

            if (string.IsNullOrWhiteSpace(content?.Text) && image == null)
            {
                throw new HubException("empty message");
            }

            var request = Context.GetHttpContext().Request;
            var message = _store.AddChatMessage(user, content.Text, image, $"{request.Scheme}://{request.Host}");
            await Clients.Group(HubAccess.GroupOf(user.Id)).SendAsync("Respond", message);
        }

        public async Task OrderMessages(ChatPageRequest request)
        {
            var user = (UserRecord)Context.Items["user"];
            var pageNumber = request?.PageNumber ?? 0;
            var pageSize = request?.PageSize ?? 20;
            var (page, pageCount) = _store.ChatPage(user, pageNumber, pageSize);
            await Clients.Caller.SendAsync("Message", new { result = page, pageNumber, pageSize, pageCount });
        }
    }

    public class PhotoResultHub : Hub
    {
        private readonly Store _store;

        public PhotoResultHub(Store store)
        {
            _store = store;
        }

        public override async Task OnConnectedAsync()
        {
            var user = HubAccess.UserOf(Context.GetHttpContext(), _store);
            if (user == null)
            {
                Context.Abort();
                return;
            }

            await Groups.AddToGroupAsync(Context.ConnectionId, HubAccess.GroupOf(user.Id));
            await base.OnConnectedAsync();
        }
    }
}
