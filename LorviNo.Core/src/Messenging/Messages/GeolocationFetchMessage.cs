/*
 * Carries a Fetching flag, fixed when the message is built and readable by subscribers.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages
{
    public class GeolocationFetchMessage : MvxMessage
    {
        public GeolocationFetchMessage(object sender, bool fetching) : base(sender)
        {
            Fetching = fetching;
        }

        public bool Fetching { get; }
    }
}
