using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Drawing
{
    /// <summary>
    /// Asks the drawing screen to load the last saved drawing; only the sender is carried.
    /// </summary>
    public class LoadLastDrawingRequestMessage : MvxMessage
    {
        public LoadLastDrawingRequestMessage(object sender) : base(sender)
        {
        }
    }
}
