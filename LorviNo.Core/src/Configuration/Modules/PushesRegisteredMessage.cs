/*
 * Messenger message carrying a device id string, which PushesRegisteredMessageObserver sends for
 * registration.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Configuration.Modules
{
    public class PushesRegisteredMessage : MvxMessage
    {
        public string Id { get; }

        public PushesRegisteredMessage(object sender, string id) : base(sender)
        {
            Id = id;
        }
    }
}
