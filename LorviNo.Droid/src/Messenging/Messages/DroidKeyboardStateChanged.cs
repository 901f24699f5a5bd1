using MvvmCross.Plugin.Messenger;

namespace LorviNo.Droid.Messenging.Messages
{
    /// <summary>
    /// Sent by a screen when the soft keyboard opens or closes; Height is the keyboard's height in
    /// pixels while it is visible, 0 otherwise.
    /// </summary>
    public class DroidKeyboardStateChanged : MvxMessage
    {
        public DroidKeyboardStateChanged(object sender, bool visible, int height) : base(sender)
        {
            Visible = visible;
            Height = height;
        }

        public bool Visible { get; }

        public int Height { get; }
    }
}
