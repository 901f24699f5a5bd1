using LorviNo.Core.Services.Chat;

namespace LorviNo.Droid.Services.SignalR
{
    /// <summary>
    /// The connection to the hub that sends the results of the photo recognition.
    /// </summary>
    public interface IRtrChatService : IChatService
    {
    }
}
