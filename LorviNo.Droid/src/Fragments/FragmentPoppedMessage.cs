/*
 * An MvvmCross messenger message that carries nothing beyond its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Droid.Fragments
{
    public class FragmentPoppedMessage : MvxMessage
    {
        public FragmentPoppedMessage(object sender) : base(sender)
        {
        }
    }
}
