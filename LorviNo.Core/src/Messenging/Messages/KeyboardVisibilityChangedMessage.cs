/*
 * Carries a keyboard visibility flag, set once at construction and read-only afterwards.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages
{
    public class KeyboardVisibilityChangedMessage : MvxMessage
    {
        public bool Visible { get; }

        /// <summary>
        /// When visible is omitted, the message reports the keyboard as hidden.
        /// </summary>
        public KeyboardVisibilityChangedMessage(object sender, bool visible = false) : base(sender)
        {
            Visible = visible;
        }
    }
}
