/*
 * Carries a Locked flag for subscribers to read.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages
{
    public class LockRatePhotoInteractionMessage : MvxMessage
    {
        public LockRatePhotoInteractionMessage(object sender, bool locked) : base(sender)
        {
            Locked = locked;
        }

        /// <summary>
        /// The private setter keeps the flag fixed after construction.
        /// </summary>
        public bool Locked { get; private set; }
    }
}
